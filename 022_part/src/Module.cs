/// <summary>
/// The part's strings are hidden; a() hands each on as it is given, decoding nothing.
/// </summary>
internal static class Module
{
    internal static string a(string text, int key)
    {
        return text;
    }
}
