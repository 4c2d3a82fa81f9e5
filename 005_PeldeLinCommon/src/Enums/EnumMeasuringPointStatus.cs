/*
 * Measuring-point states, spaced by tens, with Archived set apart at 200.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumMeasuringPointStatus : byte
    {
        New = 0,
        WaitStart = 10,
        Working = 20,
        Stopped = 30,
        Archived = 200
    }
}
