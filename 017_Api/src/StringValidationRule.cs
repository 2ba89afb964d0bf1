using System.Text.RegularExpressions;
using Intuit.Payroll.ServiceGateway.Util;

/// <summary>
/// Base of the rules that check the first input string.
/// </summary>
internal abstract class StringValidationRule : ValidationRule
{
    protected const string IDS_STRVAL_REGEX_DEFAULT = "IDS_STRVAL_REGEX_DEFAULT";
    protected const string IDS_STRVAL_NUMERIC_DEFAULT = "IDS_STRVAL_NUMERIC_DEFAULT";
    protected const string IDS_STRVAL_NUMERIC_ISINTEGER = "IDS_STRVAL_NUMERIC_ISINTEGER";
    protected const string IDS_STRVAL_NUMERIC_ISNUMERIC = "IDS_STRVAL_NUMERIC_ISNUMERIC";
    protected const string IDS_STRVAL_REQUIRED = "IDS_STRVAL_REQUIRED";

    protected string strValue;
    protected Regex regEx;
    protected bool integer;

    public bool Required { get; set; }

    public abstract void IsValid(string[] inputs, ref ErrorList result);

    /// <summary>
    /// True when there is a value to check.
    /// </summary>
    protected bool IsNumeric(string value)
    {
        return !string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// True when the first input string has a value to check.
    /// </summary>
    protected bool HasValue(string[] inputs)
    {
        return inputs != null && inputs.Length > 0 && IsNumeric(inputs[0]);
    }

    /// <summary>
    /// The check every rule shares: a required field must have a value.
    /// </summary>
    protected void ValidateCommon(string[] inputs, ref ErrorList result)
    {
        if (Required && !HasValue(inputs))
        {
            result.Add(ResourceHelper.GetString(IDS_STRVAL_REQUIRED));
        }
    }
}
