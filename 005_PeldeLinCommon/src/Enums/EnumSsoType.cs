/*
 * SSO protocol kinds: plain SAML2 (1) and its Azure variant (2).
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumSsoType : byte
    {
        SAML2 = 1,
        SAML2_Azure = 2
    }
}
