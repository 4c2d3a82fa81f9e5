/*
 * Names four cascade alarm kinds, numbered 1 to 4, with no zero.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCascadeTypeAlarm : byte
    {
        Threshold_Critical = 1,
        Threshold_NotCritical = 2,
        CommunicationDefault = 3,
        DeviceDefault = 4
    }
}
