/// <summary>
/// The validators' messages are hidden strings; this hands each on as it is given, decoding nothing.
/// </summary>
static class ObfuscationStrExtension
{
    public static string ObfuscationStr(this string text, int key)
    {
        return text;
    }
}
