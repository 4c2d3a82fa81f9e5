/*
 * States of a temporary monitored unit: New 0, Working 10, Ended 100.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumTemporaryMonitoredUnitStatus : byte
    {
        New = 0,
        Working = 10,
        Ended = 100
    }
}
