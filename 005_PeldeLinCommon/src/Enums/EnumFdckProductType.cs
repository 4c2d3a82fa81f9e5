
/*
 * Byte product kinds where Both is its own value 2, not the bit union of 0 and 1.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumFdckProductType : byte
    {
        Delivery = 0,
        Consumer = 1,
        Both = 2
    }
}
