/// <summary>
/// Summary for the UpperBoundRule class.
/// </summary>
internal class UpperBoundRule : BoundedRule
{
    #region Constructors
    /// <summary>
    /// A rule to validate numeric comparisons
    /// </summary>
    public UpperBoundRule(int comparisonValue) : base(comparisonValue, Bounds.LessThanOrEqualTo)
    {
    }
    #endregion
}
