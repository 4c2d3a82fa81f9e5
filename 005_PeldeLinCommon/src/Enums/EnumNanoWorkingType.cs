/*
 * NanoSpy working modes numbered 0 to 3; Standart is 0, the default value.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumNanoWorkingType : byte
    {
        Standart = 0,
        FastMonitoring = 1,
        FastRecording = 2,
        Transport = 3
    }
}
