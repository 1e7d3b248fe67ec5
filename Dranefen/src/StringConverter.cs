// Leaves hidden strings as they are: To returns its argument unchanged (no decoding here).
internal static class StringConverter
{
	internal static string To(string text)
	{
		return text;
	}
}
