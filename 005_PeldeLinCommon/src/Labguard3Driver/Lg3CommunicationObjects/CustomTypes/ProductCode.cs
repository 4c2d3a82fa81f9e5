/*
 * Product identifiers, all in the 0x14xx range: 0x1400 is unknown, 0x1401 is the receiver, 0x1410
 * to 0x1414 are transmitters, and 0x1454 to 0x1465 are probe kinds, with 0x1454 the unknown probe.
 * Each value is explicit and distinct.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum ProductCode
    {
        UNKNOWN = 0x1400,

        RECEIVER = 0x1401,

        TRANSMITTER_RADIO = 0x1410,
        TRANSMITTER_ETHERNET = 0x1411,

        TOMGUARD_TEMPERATURE = 0x1412,
        TOMGUARD_TEMPERATURE_HUMIDITY = 0x1413,
        TRANSMITTER_PETRI = 0x1414,

        UNKNOWN_PROBE = 0x1454,

        TEMPERATURE_LC = 0x1455,

        HUMIDITY_LC = 0x1456,

        DIFF_PRESSURE = 0x1457,

        DRY_CONTACT_OUT = 0x1458,

        PT100_3WIRES = 0x1459,

        VOLTAGE = 0x145A,

        CURRENT = 0x145B,

        THERMOCOUPLE_K = 0x145C,

        SPI_PT100_4WIRES = 0x145D,

        DRY_CONTACT_IN = 0x145E,

        SPI_PT100_3WIRES = 0x145F,

        HUMIDITY_TEMP_LC = 0x1460,

        VAISA_HUMIDITY = 0x1461,

        VAISA_TEMP = 0x1462,

        THERMOCOUPLE_T = 0x1463,

        PT100_MC = 0x1464,

        TSYS01 = 0x1465,
    }
}
