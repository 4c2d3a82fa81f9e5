/*
 * User sign-in mode; LDAP is 1 here but 2 in EnumLoginAuthType.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumUserAuthenticationMode : byte
    {
        Internal = 0,
        LDAP = 1,
        SSO = 2
    }
}
