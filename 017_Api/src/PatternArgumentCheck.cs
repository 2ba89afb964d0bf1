using System.Text.RegularExpressions;

/// <summary>
/// Summary for the PatternArgumentCheck class.
/// </summary>
internal class PatternArgumentCheck : ArgumentCheckBase, IArgumentCheck
{
    private Regex regex;
    private string errorMessage;

    #region Constructors
    /// <summary>
    /// A rule to check each string against a configured regex string
    /// </summary>
    public PatternArgumentCheck(string regexString, string errorMessage)
    {
        #region Setting Regex field
        // Regex field might be invalid, but no checking on that
        this.errorMessage = string.Empty;
        if (!string.IsNullOrEmpty(regexString))
        {
            this.regex = new Regex(regexString);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                this.errorMessage = errorMessage;
            }
        }
        #endregion
    }
    #endregion
    #region Operation Methods
    /// <summary>
    /// The method we use to validate our rules
    /// </summary>
    public override void MatchPattern(string[] strings, ref MessageList existingErrorMessages)
    {
        #region Declaration
        string address;
        bool match;
        #endregion
        #region Condition
        if (strings != null)
        {
            if (strings.Length > 0)
            {
                address = strings[0];
                if (this.regex != null)
                {
                    match = false;
                    if (!string.IsNullOrEmpty(address))
                    {
                        match = this.regex.Match(address).Success;
                    }
                    if (!match)
                    {
                        existingErrorMessages.Add(this.errorMessage);
                    }
                }
            }
            else
            {
                existingErrorMessages.Add("");
            }
        }
        else
        {
            existingErrorMessages.Add("");
        }
        #endregion
    }
    #endregion
}
