/// <summary>
/// Treats null, empty or whitespace-only strings as blank for validators.
/// </summary>
class ValidatorBase
{
    public static bool IsBlank(string value)
    {
        return string.IsNullOrWhiteSpace(value);
    }
}
