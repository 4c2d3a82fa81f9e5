
/*
 * Byte control kinds running without gaps from 0 to 7, with ProbeCalibration set apart at 20.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumFdckControlType: byte
    {
        Delivery = 0,
        Cooking = 1,
        HotHold = 2,
        ColdHold = 3,
        Cooling = 4,
        Reheat = 5,
        FoodStorage = 6,
        MonitoredUnitInAlarm = 7,
        ProbeCalibration = 20
    }
}
