
/*
 * Byte device families with widely spaced values from 1 to 150, and Other at 255, the byte
 * maximum.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDeviceFamily : byte
    {
        SpyRF = 1,
        SpyIP = 2,
        AccessPoint = 30,
        NanoSpy = 50,
        LoRaSpy = 100,
        Labguard = 150,
        Other = 255
    }
}
