/*
 * Measurement units numbered 0 to 5; TemperatureCelsius is 0 and so is the default value.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumUnit : byte
    {
        TemperatureCelsius = 0,
        TemperatureFahrenheit = 1,
        HumidityPercent = 2,

        TensionMv = 3,
        AmperagemA = 4,

        Empty = 5
    }
}
