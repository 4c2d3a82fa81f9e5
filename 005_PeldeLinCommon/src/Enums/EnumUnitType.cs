/*
 * Physical quantities numbered 0 to 6, then Opening at 100, Other at 199 and consumption kinds
 * from 201; the byte casts leave the values unchanged.
 */
namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Liste des unités type
    /// </summary>
    public enum EnumUnitType : byte
    {
        Temperature = 0,
        Humidity = 1,
        CO2 = 2,
        Pression = 3,
        Luminosity = 4,
        Tension = 5,
        Amperage = 6,
        Opening = (byte)100,
        Other = (byte)199,

        Consumption_Electricity = (byte)201,
        Consumption_Water = (byte)202,
        Consumption_Gas = (byte)203
    }
}
