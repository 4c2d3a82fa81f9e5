/*
 * Kinds of monitored equipment, numbered 0 to 15 without gaps. Unknown is 0, the default value,
 * and Other takes 255, leaving 16 to 254 free.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumMonitoredUnitType : byte
    {
        Unknown = 0,
        Bath = 1,
        BainMarie = 2,
        BloodBank = 3,
        RefrigeratedTruck = 4,
        ColdRoom = 5,
        Freezer = 6,
        IsothermalPackaging = 7,
        MonitoredUnit = 8,
        Warehouse = 9,
        Incubator = 10,
        LaminarFlowCabinet = 11,
        Oven = 12,
        Insulator = 13,
        Refrigerator = 14,
        CleanRoom = 15,
        Other = 255
    }
}
