/*
 * Builds a single validation rule for one credential form field from the field's settings.
 * CreateValidator first collects the shared rules through AddCommonFormats, which adds length
 * rules via AddLengthFormats, then an integer check, then a pattern. It then picks a wrapper rule
 * by field ID and hands it the collected list. Fields that match no wrapper get the list as a
 * composite, or a no-op rule when nothing was collected.
 */
using System;
using System.Collections.Generic;
using Intuit.Payroll.Rules.Api;

/// <summary>
/// This class is used to build the validation rule that we'll need for
/// a credential field
/// </summary>
internal class CredentialValidatorFactory
{
    /// <summary>
    /// Factory method implementation
    /// </summary>
    /// <param name="inputField"></param>
    /// <returns></returns>
    public static ValidationRule CreateValidator(ICredentialFormInputField inputField)
    {
        // Collects the rules shared by every field; it is passed into each wrapper or the
        // composite.
        var result = new List<ValidationRule>();
        ValidationRule returnValue = null;

        AddCommonFormats(inputField, result);

        // Each branch below overwrites returnValue, so a later matching branch would replace an
        // earlier one.
        if (inputField.FieldID == GatewayCredentialField.UserId)
        {
            returnValue = new RequiredRule(result) { Required = inputField.IsRequired };
        }

        if (inputField.FieldID == GatewayCredentialField.Password)
        {
            returnValue = new ChoiceValidationRule(result) { Required = inputField.IsRequired };
        }

        if (inputField.FieldID == GatewayCredentialField.AccountNum)
        {
            returnValue = new PresenceRule(result) { Required = inputField.IsRequired };
        }

        if (inputField.FieldID == GatewayCredentialField.AccessCode ||
            inputField.FieldID == GatewayCredentialField.CompanyId)
        {
            returnValue = new EqualityRule(result) { Required = inputField.IsRequired };
        }

        if (inputField.FieldID == GatewayCredentialField.ClientId ||
            inputField.FieldID == GatewayCredentialField.CustomerCode)
        {
            returnValue = new GroupValidationRule(result) { Required = inputField.IsRequired };
        }

        // A field matched by ID always gets its wrapper, even when the list is empty.
        if (returnValue != null)
        {
            return returnValue;
        }

        // An empty list means the field had no length, numeric or pattern settings.
        if (result.Count < 1)
        {
            return new NoValidationRule();
        }

        return new CompositeValidationRule(result);
    }

    /// <summary>
    /// This function will add any formats that are needed for all fields - i.e. min/max
    /// </summary>
    /// <param name="inputField"></param>
    /// <param name="formats"></param>
    private static void AddCommonFormats(ICredentialFormInputField inputField, List<ValidationRule> formats)
    {
        ValidationRule temp;

        // Length rules go in first, so they come before the integer and pattern checks in the
        // list.
        AddLengthFormats(inputField, formats);

        // Handle the numeric only fields
        if ((inputField.IsNumericOnly) && (inputField.FieldID != GatewayCredentialField.AccountNum))
        {
            bool rejectZero = false;

            // Only these two IDs can reject zero; other numeric fields pass false.
            if (inputField.FieldID == GatewayCredentialField.AccessCode ||
                inputField.FieldID == GatewayCredentialField.Token)
            {
                // This is true unless the field opts in through AllowZero, so a field without the
                // third interface rejects zero.
                rejectZero = !IsZeroLengthAllowed(inputField);
            }

            temp = new IntegerParseCheck(rejectZero);
            temp.Required = inputField.IsRequired;
            formats.Add(temp);
        }

        // The pattern comes only from fields that implement the second interface and give a
        // non-empty expression.
        ICredentialFormInputField2 inputField2 = inputField as ICredentialFormInputField2;

        if (inputField2 != null && ! string.IsNullOrEmpty(inputField2.RegexText))
        {
            temp = new PatternRule(inputField2.RegexText, inputField2.RegexErrorUIString);
            formats.Add(temp);
        }
    }

    /// <summary>
    /// This function will add the min/max length formats for a field
    /// </summary>
    /// <param name="inputField"></param>
    /// <param name="formats"></param>
    private static void AddLengthFormats(ICredentialFormInputField inputField, List<ValidationRule> formats)
    {
        ValidationRule temp;
        // An AccessCode field never gets a maximum-length rule, only a minimum.
        bool isMinLengthOnly = inputField.FieldID == GatewayCredentialField.AccessCode;

        // With both bounds set, one combined rule is added and the return skips the separate rules
        // below. For example, minimum 4 and length 10 on UserId gives RangeRule(4, 10). The same
        // values on AccessCode give only ErrorCodeRule(4).
        if (inputField.Length > 0 && inputField.MinimumLength > 0 && !isMinLengthOnly)
        {
            temp = new RangeRule(inputField.MinimumLength, inputField.Length);
            temp.Required = inputField.IsRequired;
            formats.Add(temp);
            return;
        }

        // Reached when at most one bound applies, or for AccessCode, so each bound gets its own
        // rule.
        if (inputField.MinimumLength > 0)
        {
            temp = new ErrorCodeRule(inputField.MinimumLength);
            temp.Required = inputField.IsRequired;
            formats.Add(temp);
        }

        if (inputField.Length > 0 && !isMinLengthOnly)
        {
            temp = new AlternateErrorRule(inputField.Length);
            temp.Required = inputField.IsRequired;
            formats.Add(temp);
        }
    }

    /// <summary>
    /// This allows us to enable checking for allowing 0 as a value
    /// </summary>
    /// <param name="inputField"></param>
    /// <returns></returns>
    private static bool IsZeroLengthAllowed(ICredentialFormInputField inputField)
    {
        var newInterface = inputField as ICredentialFormInputField3;
        // A field that doesn't implement the third interface counts as not allowing zero.
        return (newInterface != null) && (newInterface.AllowZero);
    }
}
