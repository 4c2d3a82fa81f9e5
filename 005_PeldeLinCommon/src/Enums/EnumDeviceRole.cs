/*
 * Byte device roles numbered 1 to 5, with Other at 255.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDeviceRole : byte
    {
        Recorder = 1,
        Modem = 2,
        Relay = 3,
        Alarm = 4,
        RelayAlarm = 5,
        Other = 255
    }
}
