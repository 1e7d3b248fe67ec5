/// <summary>
/// Leaves hidden strings as they are: w returns its argument unchanged (DEVELOPERS.md).
/// </summary>
public static class c {
	public static string w(string value) {
		return value;
	}
}
