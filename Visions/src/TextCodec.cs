/*
 * Converts strings in two ways: one flips the low byte of each character, and one decodes Base64
 * into UTF-16 text; the other methods do nothing or return fixed values.
 */
using System;
using System.Text;

internal class TextCodec
{
    internal static void SetFlag(bool A_0)
    {
    }

    internal static string ComplementChars(string A_0)
    {
        string text = "";
        for (int i = 0; i < A_0.Length; i++)
        {
            // The byte cast keeps only the low 8 bits, so 'A' (65) becomes char 190, and
            // characters above 255 lose their high byte.
            text += (char)(255 - (byte)A_0[i]);
        }
        return text;
    }

    internal static string DecodeBase64Unicode(string A_0)
    {
        // Invalid Base64 makes this throw FormatException.
        byte[] bytes = Convert.FromBase64String(A_0);
        return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }

    internal static int GetZero()
    {
        return 0;
    }

    internal static object GetNullValue()
    {
        return null;
    }

    internal static void Reset()
    {
    }
}
