/*
 * Where users are managed; LDAP is 10 and no member has the default 0.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumUserManagementType : byte
    {
        SyraNix = 1,
        SSO = 2,
        LDAP = 10
    }
}
