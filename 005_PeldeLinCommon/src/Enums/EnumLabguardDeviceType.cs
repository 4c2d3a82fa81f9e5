
/*
 * Labguard hardware codes on a short, between 28000 and 28150, inside the short maximum of 32767.
 * Receivers sit at 28000–28005, transmitters at 28016–28070, sensors at 28100–28117 and the relay
 * at 28150.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumLabguardDeviceType : short
    {
        ReceiverLabguard3_IP = 28000,
        ReceiverLabguard3_868MHz_IP = 28001,
        ReceiverLabguard3_RS232 = 28004,
        ReceiverLabguard3_868MHz_RS232 = 28005,

        TransmitterLabguard3Radio_868MHz_4 = 28016,
        TransmitterLabguard3Radio_RS232 = 28019,

        TransmitterLabguard3Mobiguard_868MHz = 28030,
        TransmitterLabguard3Mobiguard_Humidity_868MHz = 28033,
        TransmitterLabguard3Mobiguard_RS232 = 28036,
        TransmitterLabguard3Mobiguard_Humidity_RS232 = 28037,

        TransmitterLabguard3Ethernet_4 = 28050,
        TransmitterLabguard3Ethernet_RS232 = 28051,

        TransmitterLabguard3Petri = 28070,

        SensorLabguard3Temperature_LC = 28100,
        SensorLabguard3DifferentialPressure = 28102,
        SensorLabguard3DryContactOut = 28103,
        SensorLabguard3Pt100_3wires = 28104,
        SensorLabguard3Voltage = 28105,
        SensorLabguard3Current = 28106,
        SensorLabguard3ThermoCoupleK = 28107,
        SensorLabguard3SpiPt100_3wires = 28108,
        SensorLabguard3DryContactIn = 28109,
        SensorLabguard3SpiPt100_4wires = 28110,

        /// <summary>
        /// These two are declared out of numeric order: 28101 lies between 28100 and 28102.
        /// Enum.GetValues returns members sorted by value, not in declaration order.
        /// </summary>
        SensorLabguard3Humidity_LC = 28101,
        SensorLabguard3HumidityTemperature_LC = 28111,

        SensorLabguard3MobiguardTemperature = 28112,
        SensorLabguard3MobiguardHumidity = 28113,

        SensorLabguard3VaisalaTemperature = 28114,
        SensorLabguard3VaisalaHumidity = 28115,

        SensorLabguard3ThermoCoupleT = 28116,

        SensorLabguard3Pt100_MC = 28117,

        RelayLabguard3 = 28150
    }
}
