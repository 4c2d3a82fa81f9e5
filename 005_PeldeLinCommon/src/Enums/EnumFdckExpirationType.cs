
/*
 * Byte expiration kinds; BestBefore is the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumFdckExpirationType : byte
    {
        BestBefore = 0,
        UseBy = 1
    }
}
