/*
 * Checks the first input's length against a minimum, a maximum or an inclusive range, chosen by
 * OptionKind, and adds a formatted resource message to the error list when the length falls
 * outside it. After the length check it always runs ValidateCommon, so an empty required value
 * still gets the required message.
 */
using Intuit.Payroll.ServiceGateway.Util;

/// <summary>
/// A length rule: at least (First) or at most (Second) the value's characters, or a range of both.
/// </summary>
internal class ParameterizedRule : StringValidationRule
{
    private const string IDS_STRVAL_LENGTH_MIN = "IDS_STRVAL_LENGTH_MIN";
    private const string IDS_STRVAL_LENGTH_MAX = "IDS_STRVAL_LENGTH_MAX";
    private const string IDS_STRVAL_LENGTH_RANGE = "IDS_STRVAL_LENGTH_RANGE";

    private readonly int first;
    private readonly int second;
    private readonly OptionKind kind;

    public ParameterizedRule(int iValue, OptionKind kind)
    {
        this.first = iValue;
        this.kind = kind;
    }

    /// <summary>
    /// The two-bound form selects OptionKind.Third, which is handled by the default branch; e.g.
    /// (4, 8) rejects lengths 3 and 9 but accepts 4 through 8.
    /// </summary>
    public ParameterizedRule(int iFirst, int iSecond)
        : this(iFirst, OptionKind.Third)
    {
        this.second = iSecond;
    }

    public override void IsValid(string[] inputs, ref ErrorList result)
    {
        if (HasValue(inputs))
        {
            int length = inputs[0].Length;
            switch (kind)
            {
                case OptionKind.First:
                    // Bounds are inclusive: with first 6, a five-character value fails and six
                    // passes.
                    if (length < first)
                        result.Add(string.Format(ResourceHelper.GetString(IDS_STRVAL_LENGTH_MIN), first));
                    break;
                case OptionKind.Second:
                    // The maximum form keeps its limit in first, not second.
                    if (length > first)
                        result.Add(string.Format(ResourceHelper.GetString(IDS_STRVAL_LENGTH_MAX), first));
                    break;
                default:
                    if (length < first || length > second)
                        result.Add(string.Format(ResourceHelper.GetString(IDS_STRVAL_LENGTH_RANGE), first, second));
                    break;
            }
        }
        this.ValidateCommon(inputs, ref result);
    }
}
