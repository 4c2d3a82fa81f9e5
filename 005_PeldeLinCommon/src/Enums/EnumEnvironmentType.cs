
/*
 * Byte environment kinds numbered without gaps from 0 to 9, with Other at the byte maximum 255.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumEnvironmentType : byte
    {
        Chamber = 0,
        Bath = 1,
        Oven = 2,
        ThermostaticEnclosure = 3,
        ClimaticChamber = 4,
        Box = 5,
        IceBath = 6,
        CalibBoxLora = 7,
        CalibBoxNano = 8,
        BathTa35 = 9,

        Other = 255,
    }
}
