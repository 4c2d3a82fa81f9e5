/*
 * Sign of a measuring-system offset in one byte: 0 negative, 1 positive.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumMeasuringSystemOffset : byte
    {
        Negative = 0,
        Positive = 1
    }
}
