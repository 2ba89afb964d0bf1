/// <summary>
/// A field of an agency's credential form, as the form describes it.
/// </summary>
internal interface ICredentialFormInputField
{
    GatewayCredentialField FieldID { get; }

    bool IsRequired { get; }

    bool IsNumericOnly { get; }

    int Length { get; }

    int MinimumLength { get; }
}

internal interface ICredentialFormInputField2 : ICredentialFormInputField
{
    string RegexText { get; }

    string RegexErrorUIString { get; }
}

internal interface ICredentialFormInputField3 : ICredentialFormInputField2
{
    bool AllowZero { get; }
}
