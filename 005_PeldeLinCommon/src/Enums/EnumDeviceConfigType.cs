
/*
 * Byte configuration kinds in bands: device configs 0–8, LoRaSpy measuring-point models 102–107,
 * NanoSpy measuring-point models 200–201, and Labguard kinds 202, 203 and 255.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumDeviceConfigType : byte
    {
        NanoSpy = 0,
        /// <summary>
        /// The DEPRECATED_ member still holds 1, so a stored 1 converts to a named member and not
        /// to an unnamed value.
        /// </summary>
        DEPRECATED_LoRaSpy_T0_T1_T2_T3 = 1,
        LoRaSpy_Tx = 2,
        LoRaSpy_TH = 3,
        LoRaSpy_D = 4,
        LoRaSpy_U = 5,
        LoRaSpy_Temp = 6,
        NanoSpyU = 7,
        NanoSpyV2 = 8,

        ModelMeasuringPointLoRaSpyT1 = 102,
        ModelMeasuringPointLoRaSpyUPt100 = 103,
        ModelMeasuringPointLoRaSpyU420mA01V = 104,
        ModelMeasuringPointLoRaSpyUToR = 105,
        ModelMeasuringPointLoRaSpyUCounting = 106,
        ModelMeasuringPointLoRaSpyTemp = 107,

        ModelMeasuringPointNanoSpy = 200,
        ModelMeasuringPointNanoSpyU = 201,

        Labguard_Transmitter = 202,
        Labguard_Receiver = 203,
        Labguard_Probe_ForCalibration = 255
    }
}
