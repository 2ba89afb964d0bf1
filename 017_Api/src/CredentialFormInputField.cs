/// <summary>
/// A credential form's field, as the form hands it to CredentialValidatorFactory.
/// </summary>
internal class CredentialFormInputField : ICredentialFormInputField3
{
    public GatewayCredentialField FieldID { get; set; }

    public bool IsRequired { get; set; }

    public bool IsNumericOnly { get; set; }

    public int Length { get; set; }

    public int MinimumLength { get; set; }

    public string RegexText { get; set; }

    public string RegexErrorUIString { get; set; }

    public bool AllowZero { get; set; }
}
