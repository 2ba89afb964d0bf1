/// <summary>
/// The credential fields an agency's sign-in form may ask for.
/// </summary>
internal enum GatewayCredentialField
{
    UserId,
    Password,
    AccountNum,
    AccessCode,
    CompanyId,
    ClientId,
    CustomerCode,
    Token
}
