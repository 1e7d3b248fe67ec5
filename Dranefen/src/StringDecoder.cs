/*
 * Static helpers that turn stored strings into text, either by reading Base64 bytes as UTF-16 or
 * by mirroring each character within 0–255.
 */
using System;


internal class StringDecoder
{
    private static bool reservedFlag;
	
    private static bool flagA = false;
	private static bool flagB = false;
	private static bool flagC = false;

	internal static void ReservedSetFlag( bool value )
	{
	}

	internal static string InvertChars(string value)
    {
		String result = "";
		
		for (int index = 0; index < value.Length; index++)
		{
			// The byte cast keeps the low 8 bits, so 'A' (65) becomes 190, and inverting twice
			// restores characters below 256.
			result += (char)(255 - (byte)value[index]);
		}

		return result;
	}
	
	
	internal static string DecodeBase64Unicode(string encoded)
	{
		byte[] bytes    = Convert.FromBase64String(encoded);
		// Encoding.Unicode reads each byte pair as one little-endian UTF-16 character.
		String decoded = System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
		
		return decoded;
	}

	internal static int ReturnZero()
	{
		return                          			0;
	}

	internal static object ReturnNull()
	{
		return                          			null;
	}

	internal static void DoNothing()
	{
	}
}
