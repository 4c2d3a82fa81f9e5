/*
 * Probe states, with the same names and values as EnumMeasuringSystemStatus, member for member.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumProbeStatus : byte
    {
        Working = 0,
        Maintenance = 100,
        Archived = 200,
        WaitInstallation = 0xFF
    }
}
