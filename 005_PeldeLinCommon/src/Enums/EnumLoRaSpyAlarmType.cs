
/*
 * Byte alarm kinds; NoAlarm at zero is the value of an unset field.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumLoRaSpyAlarmType : byte
    {
        NoAlarm = 0,
        HighThreshold = 1,
        LowThreshold = 2
    }
}
