
/*
 * Byte alarm modes; NoAlarmManagement at zero is the default.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLoRaSpyAlarmMode : byte
    {
        NoAlarmManagement = 0,
        Immediate = 1,
        Maintained = 2
    }
}
