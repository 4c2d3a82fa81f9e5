
/*
 * Byte statistic kinds with gaps: 2, 5–9 and 12–18 have no member, and the two emptying kinds sit
 * at 21 and 22.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDeviceStatType : byte
    {
        Connection = 1,
        Measure = 3,
        MeasureDuplication = 4,
        CommandSuccess = 10,
        CommandFailure = 11,
        NanoSpyRestart = 19,
        NanoSpyBroadcast = 20,
        NanoSpyEmptying = 21,
        LoraSpyEmptying = 22
    }
}
