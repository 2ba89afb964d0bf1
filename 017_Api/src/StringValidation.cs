/*
 * Two rules check the first string of an inputs array and append error messages to an ErrorList
 * passed by reference. PatternRule tests the value against a regular expression set at
 * construction. IntegerParseCheck parses it as an int and then runs the inherited ValidateCommon.
 * ErrorCodeRule only hands a number to ParameterizedRule as its first option.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Intuit.Payroll.ServiceGateway.Util;

internal class PatternRule : StringValidationRule, ValidationRule
{
    public PatternRule(string strRegEx, string strErrValue)
    {
        this.strValue = string.Empty;
        // With no pattern, regEx stays unassigned here, so IsValid adds no error for non-empty
        // inputs; the custom message is kept only alongside a pattern.
        if (!string.IsNullOrEmpty(strRegEx))
        {
            this.regEx = new System.Text.RegularExpressions.Regex(strRegEx);
            if (!string.IsNullOrEmpty(strErrValue))
            {
                this.strValue = strErrValue;
            }
        }
    }

    public override void IsValid(string[] inputs, ref ErrorList result)
    {
        string stringValue=null;
        bool valid = false;
        if ((inputs != null) && (inputs.Length > 0))
        {
            stringValue = inputs[0];
            if (this.regEx != null)
            {
                // Regex.Match succeeds on a match anywhere in the value unless the pattern is
                // anchored; a null or empty value fails.
                if (!string.IsNullOrEmpty(stringValue))
                    valid = this.regEx.Match(stringValue).Success;
                else
                    valid = false;
                if (!valid)
                    result.Add(this.strValue);
            }
        }
        else
        {
            // An empty or null array adds the default key, not the custom message.
            result.Add(IDS_STRVAL_REGEX_DEFAULT);
        }
    }
}

internal class ErrorCodeRule : ParameterizedRule
{
    public ErrorCodeRule(int iValue) : base(iValue, OptionKind.First)
    {
    }
}

internal class IntegerParseCheck : StringValidationRule, ValidationRule
{
    public IntegerParseCheck(bool fInteger)
    {
        this.integer = fInteger;
    }

    public override void IsValid(string[] inputs, ref ErrorList result)
    {
        string stringValue=null;
        if (inputs.Length > 0)
        {
            stringValue = inputs[0];
        }
        else
        {
            result.Add(IDS_STRVAL_NUMERIC_DEFAULT);
            return;
        }
        if (this.IsNumeric(stringValue))
        {
            try
            {
                int i = int.Parse(stringValue);
                // Zero is rejected only when fInteger is set, by throwing into the handler below,
                // so "0" then adds the ISINTEGER message.
                if ((i == 0) && this.integer)
                {
                    throw new FormatException(IDS_STRVAL_NUMERIC_ISINTEGER);
                }
            }
            catch (FormatException)
            {
                if (this.integer)
                result.Add(ResourceHelper.GetString(IDS_STRVAL_NUMERIC_ISINTEGER));
                else
                 result.Add(ResourceHelper.GetString(IDS_STRVAL_NUMERIC_ISNUMERIC));
            }
            catch (OverflowException)
            {
            }
            catch (ArgumentNullException)
            {
            }
        }
        // Reached whether parsing succeeded, failed or overflowed.
        this.ValidateCommon(inputs, ref result);
    }
}
