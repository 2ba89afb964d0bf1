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
    /// The check every rule shares: a required field must have a value.
    /// </summary>
    protected void ValidateCommon(string[] inputs, ref ErrorList result)
    {
        if (Required && (inputs == null || inputs.Length == 0 || !IsNumeric(inputs[0])))
        {
            result.Add(ResourceHelper.GetString(IDS_STRVAL_REQUIRED));
        }
    }
}
