/// <summary>
/// Summary for the LowerBoundRule class.
/// </summary>
internal class LowerBoundRule : BoundedRule
{
    #region Constructors
    /// <summary>
    /// A rule to validate numeric comparisons
    /// </summary>
    public LowerBoundRule(int comparisonValue) : base(comparisonValue, Bounds.GreaterThan)
    {
    }
    #endregion
}
