/*
 * Technical alarm codes are byte values grouped by device family in numeric bands: general faults
 * at 1–2, SpyRF at 11–19, NanoSpy at 21–26, LoRaSpy at 41–48 and Labguard at 60–61.
 */
namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlarmTechnicalType : byte
    {
        NoAlarm = 0,

        CommunicationProblem = 1,

        PowerFailure = 2,

        SpyRF_SensorProblem = 11,

        SpyRF_FullMemory = 12,

        SpyRF_NoMeasure = 13,
        
        SpyRF_RadioProblem = 14,

        SpyRF_LowBat = 15,

        /// <summary>
        /// The versioned sensor problem codes V1 to V4 take consecutive values 16 to 19, after the
        /// base SpyRF_SensorProblem code 11.
        /// </summary>
        SpyRF_SensorProblemV1 = 16,

        SpyRF_SensorProblemV2 = 17,

        SpyRF_SensorProblemV3 = 18,
        
        SpyRF_SensorProblemV4 = 19,

        NanoSpy_DefaultButton = 21,

        NanoSpy_DefaultGaugingTableV1Empty = 22,

        NanoSpy_DefaultGaugingTableV2Empty = 23,

        NanoSpy_DefaultDataFlash = 24,

        NanoSpy_DefaultLowBat = 25,

        NanoSpy_DefaultProbeReading = 26,

        LoRaSpy_DefaultParameters = 41,

        LoRaSpy_DefaultButton = 42,

        LoRaSpy_DefaultDataFlash = 43,

        LoRaSpy_DefaultLowBat = 44,

        LoRaSpy_DefaultGaugingTableV1Empty = 45,

        LoRaSpy_DefaultGaugingTableV2Empty = 46,

        LoRaSpy_DefaultProbeReadingV1 = 47,

        LoRaSpy_DefaultProbeReadingV2 = 48,

        Labguard_LowBat = 60,

        Labguard_ProbeLost = 61,

        Unknown = 127,

        /// <summary>
        /// PowerFailure_END (130) is a separate code from PowerFailure (2); both values fit the
        /// byte underlying type.
        /// </summary>
        PowerFailure_END = 130,
    }
}
