/// <summary>
/// One of the helpers that hide strings: it leaves hidden strings as they are (no decoding here).
/// </summary>
internal static class Tools
{
    internal static string string_DecryptCtString(string value)
    {
        return value;
    }
}
