
/*
 * Identifies configuration tiles by int from 1 to 17. The last two members are spelt in lower
 * camel case, so their ToString output starts with a lower-case letter.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumConfigTileId : int
    {
        License = 1,
        Installation = 2,
        UserAlerts = 3,
        Organization = 4,
        Users = 5,
        CommDevices = 6,
        Recorders = 7,
        Models = 8,
        MonitoredUnits = 9,
        AlertCounters = 10,
        FdckDelivery = 11,
        FdckProducts = 12,
        FdckThresholds = 13,
        FdckEnclosures = 14,
        Documents = 15,


        batteryLevel = 16,
        communication = 17
    }
}
