// Leaves hidden strings as they are: l and j return their argument unchanged (no decoding here).
internal static class a
{
	internal static string l(string text)
	{
		return text;
	}

	internal static string j(string text)
	{
		return text;
	}
}
