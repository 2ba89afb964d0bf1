using System;
using Intuit.Payroll.ServiceGateway.Util;

/// <summary>
/// Summary for the NumericArgumentCheck class.
/// We are writing an individial rule for validating a numeric argument
/// </summary>
internal class NumericArgumentCheck : ArgumentCheckBase, IArgumentCheck
{
    private bool raiseException;

    #region Constructors
    /// <summary>
    /// Constructor for a numeric argument rule
    /// </summary>
    public NumericArgumentCheck(bool raiseException)
    : base()
    {
        this.raiseException = raiseException;
    }
    #endregion

    #region Rule Validation Methods
    /// <summary>
    /// Method for determining if a field is valid
    /// </summary>
    public override void ParseNumericArgument(string[] strings, ref MessageList existingErrorMessages)
    {
        #region Declaration
        string amount;
        int result;
        #endregion
        #region Condition
        if (strings.Length > 0)
        {
            amount = strings[0];
            if (HasValue(amount))
            {
                // Try to parse a number, then verify it's valid afterwards
                try
                {
                    result = Int32.Parse(amount);
                    if (result == 0 && raiseException)
                    {
                        throw new FormatException("");
                    }
                }
                catch (FormatException fe)
                {
                    if (raiseException)
                    {
                        existingErrorMessages.Add(ResourceHelper.GetString(""));
                    }
                    else
                    {
                        existingErrorMessages.Add(ResourceHelper.GetString(""));
                    }
                }
                catch (OverflowException oe)
                {
                    // This catches cases where the number is bigger than an int
                }
                catch (ArgumentNullException ane)
                {
                }
            }
            ValidateNext(strings, ref existingErrorMessages);
        }
        else
        {
            existingErrorMessages.Add("");
        }
        #endregion
    }
    #endregion
}
