
/*
 * Byte target kinds 0 to 2, with Product as the zero default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumFdckTargetType : byte
    {
        Product = 0,
        Category = 1,
        Enclosure = 2
    }
}
