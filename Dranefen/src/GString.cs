/// <summary>
/// Leaves hidden strings as they are: S returns its argument unchanged (no decoding here).
/// </summary>
public static class GString {
	public static string S(string value) {
		return value;
	}
}
