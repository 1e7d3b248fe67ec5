/// <summary>
/// Leaves hidden strings as they are: w returns its argument unchanged (no decoding here).
/// </summary>
public static class c {
	public static string w(string value) {
		return value;
	}
}
