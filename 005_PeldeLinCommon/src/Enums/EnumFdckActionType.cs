
/*
 * Byte check actions 0 to 5, with Valid as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumFdckActionType : byte
    {
        Valid = 0,
        Continue = 1,
        CancelCheck = 2,
        CancelControl = 3,
        Invalid = 4,
        InvalidWithReason = 5,
    }
}
