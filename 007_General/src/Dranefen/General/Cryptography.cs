using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Dranefen.General {
    /// <summary>
    /// Provides the secure string helpers. DecodeString is one of the helpers that hide strings:
    /// it leaves hidden strings as they are (DEVELOPERS.md).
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
    }
}
