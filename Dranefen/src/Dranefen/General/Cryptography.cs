using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;

namespace Dranefen.General {
    /// <summary>
    /// Provides the secure string helpers. DecodeString is one of the helpers that hide strings:
    /// it leaves hidden strings as they are (no decoding here).
    /// </summary>
    public static class Cryptography {
        public static string DecodeString(string value) {
            return value;
        }

        public static SecureString StringToSecureString(string value) {
            SecureString secure = new SecureString();
            foreach (char c in value)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        public static string SecureStringToString(SecureString value) {
            IntPtr bstr = Marshal.SecureStringToBSTR(value);
            try {
                return Marshal.PtrToStringBSTR(bstr);
            } finally {
                Marshal.ZeroFreeBSTR(bstr);
            }
        }

        /// <summary>
        /// Decrypts a stream made of a 16-byte salt followed by AES-CBC data whose key and IV are
        /// derived from <paramref name="key"/> and the salt (PBKDF2, 1000 rounds).
        /// </summary>
        public static Stream DecryptFile(Stream stream, SecureString key) {
            byte[] salt = new byte[16];
            stream.Read(salt, 0, salt.Length);
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(SecureStringToString(key), salt, 1000))
            using (Aes aes = Aes.Create()) {
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                MemoryStream decrypted = new MemoryStream();
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    crypto.CopyTo(decrypted);
                decrypted.Position = 0;
                return decrypted;
            }
        }
    }
}
