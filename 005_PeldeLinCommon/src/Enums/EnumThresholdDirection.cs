/*
 * Threshold direction; Opening uses 255, set apart from High, Low and Mkt.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumThresholdDirection : byte
    {
        High = 0,
        Low = 1,
        Mkt = 2,
        Opening = 255
    }
}
