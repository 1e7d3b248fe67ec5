/*
 * Helpers that decode stored strings, along with members that return fixed default values.
 */
using System;
using System.Text;

internal class StringCodec
{
    internal static void SetEnabled(bool enabled)
    {
    }

    /// <summary>
    /// Maps each character to 255 minus its low byte, so 'A' (65) becomes char 190.
    /// </summary>
    internal static string DecodeInverted(string value)
    {
        string result = "";
        for (int i = 0; i < value.Length; i++)
        {
            result = result + (char)(255 - (byte)value[i]);
        }
        return result;
    }

    internal static string DecodeBase64Unicode(string value)
    {
        // Invalid Base64 throws FormatException. The bytes are read as UTF-16 little-endian.
        byte[] bytes = Convert.FromBase64String(value);
        return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }

    internal static int GetDefaultCount()
    {
        return 0;
    }

    internal static object GetDefaultObject()
    {
        return null;
    }

    internal static void DoNothing()
    {
    }
}
