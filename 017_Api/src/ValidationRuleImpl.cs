/*
 * Thin ParameterizedRule subclasses: AlternateErrorRule passes one value as the second option, and
 * RangeRule passes two values.
 */
#region IV_IMPLEMENTATIONS

internal class AlternateErrorRule : ParameterizedRule
{
    public AlternateErrorRule(int iValue)
        : base(iValue, OptionKind.Second)
    {
    }
}

internal class RangeRule : ParameterizedRule
{
    public RangeRule(int iFirst, int iSecond)
        : base(iFirst, iSecond)
    {
    }
}

#endregion IV_IMPLEMENTATIONS
