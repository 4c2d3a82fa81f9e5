/*
 * Identifiers of the U scale and resolution settings per channel; each channel 2 entry is its
 * channel 1 entry plus 0x11 (17).
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumSpyRfUConfig : int
    {
        LowScale_Channel_1 = 0x179, //377
        HighScale_Channel_1 = 0x17A, //378
        ResolutionU_Channel_1 = 0x17B, //379
        LowScale_Channel_2 = 0x18A, //394
        HighScale_Channel_2 = 0x18B, //395
        ResolutionU_Channel_2 = 0x18C, //396
    }
}
