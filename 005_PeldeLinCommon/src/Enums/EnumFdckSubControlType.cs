/*
 * Byte sub-control kinds 0 to 3, with Cold as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumFdckSubControlType : byte
    {
        Cold = 0,
        Hot = 1,
        Cooked = 2,
        Reheated = 3
    }
}
