/*
 * Measuring-system families in separate blocks; SpyRF and SpyIP take 200 and 201.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumMeasuringSystemOptions : byte
    {
        NanoSpy = 1,
        LoRaPublic = 10,
        LoRaPrivate = 20,
        Labguard = 100,
        SpyRF = 200,
        SpyIP = 201
    }
}
