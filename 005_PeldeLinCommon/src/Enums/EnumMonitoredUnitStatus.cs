/*
 * Monitored-unit states; Metrology (110) sits right after Maintenance (100), before Archived.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumMonitoredUnitStatus : byte
    {
        New = 0,
        Working = 10,
        Maintenance = 100,
        Metrology = 110,
        Archived = 200
    }
}
