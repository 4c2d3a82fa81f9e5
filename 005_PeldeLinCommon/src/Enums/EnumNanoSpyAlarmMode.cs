/*
 * How a NanoSpy handles alarms; Immediate is 0, the default value.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumNanoSpyAlarmMode : byte
    {
        Immediate = 0,
        Maintained = 1,
        NoAlarmManagement = 2
    }
}
