/*
 * Short error codes: Generic at 1 and the LoginSSO_ errors at 10 to 12.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumErrorType : short
    {
        Generic = 1,

        LoginSSO_UserNotFound = 10,
        LoginSSO_UserDisabled = 11,
        LoginSSO_SsoNotFound = 12
    }
}
