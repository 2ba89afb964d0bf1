/// <summary>
/// Summary for the IntRangeRule class.
/// </summary>
internal class IntRangeRule : BoundedRule
{
    #region Constructors
    /// <summary>
    /// A rule to validate numeric comparisons
    /// </summary>
    public IntRangeRule(int comparisonValue, int minValue) : base(comparisonValue, minValue)
    {
    }
    #endregion
}
