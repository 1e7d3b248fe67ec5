/*
 * Static string helpers: one maps each character to 255 minus its low byte, another decodes Base64
 * as UTF-16 text, and the rest return fixed values or do nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;

class TextUtilities
{
    static bool licenseTrack;
    static bool skipping = false;
    static bool threadStop = false;
    static bool timeUP = false;

    internal static void SetFlag(bool skip)
    {
    }



    internal static string InvertCharCodes(string toBeEncrypted)
    {
        string encrypted = "";
        for (int i = 0; i < toBeEncrypted.Length; i++)
            encrypted += (char)(255 - (byte)toBeEncrypted[i]);

        return encrypted;
    }

    internal static string FromBase64Unicode(string plainText)
    {
        byte[] encode_text = Convert.FromBase64String(plainText);
        string nPlainText = Encoding.Unicode.GetString(encode_text, 0, encode_text.Length);
        return nPlainText;
    }


    internal static int GetZero()
    {
        return 0;
    }

    internal static Object GetNull()
    {
        return null;
    }

    internal static void DoNothing()
    {
    }

}
