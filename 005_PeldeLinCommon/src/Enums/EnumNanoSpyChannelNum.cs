/*
 * NanoSpy channel numbers, starting at 1; the underlying type is int.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumNanoSpyChannelNum
    {
        CHANNEL_1 = 0x01,
        CHANNEL_2 = 0x02
    }
}
