
/*
 * Identifies configuration fields by byte. The ending group mirrors the starting group ten higher:
 * StartingType_Byte 11 pairs with EndingType_Byte 21, and StartingValue_Decimal 14 pairs with
 * EndingValue_Decimal 24.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumConfigField : byte
    {
        DataloggingPeriodSec_Int32 = 1,
        DataloggingPeriodAlarmSec_Int32 = 2,
        TransmissionPeriodSec_Int32 = 3,

        StartingType_Byte = 11,
        StartDate_DateTime = 12,
        StartingIsHigh_Bool = 13,
        StartingValue_Decimal = 14,

        EndingType_Byte = 21,
        EndDate_DateTime = 22,
        EndingIsHigh_Bool = 23,
        EndingValue_Decimal = 24,

        RemainingMeasures_Int16 = 25,

        Threshold = 31,

        MeasuringPointUncertaintyType = 35,
        MeasuringPointUncertaintyValue = 36,

        /// <summary>
        /// The measuring-point config identifiers fill 38 to 47 with 42 left out, then
        /// MeasuringPointLabguardConfig jumps to 50.
        /// </summary>
        MeasuringPointNanoSpyConfigV2 = 38,
        MeasuringPointNanoSpyUConfig = 39,
        MeasuringPointNanoSpyConfig = 40,


        MeasuringPointLoraSpyT1Config = 41,
        MeasuringPointLoraSpyU420mA_01VConfig = 43,
        MeasuringPointLoraSpyUToRConfig = 44,
        MeasuringPointLoraSpyUCountingConfig = 45,
        RecorderConfig = 46,
        MeasuringPointLoraSpyTempConfig = 47,

        MeasuringPointLabguardConfig = 50,

        IsAlarmNotCriticalInactive = 51,
    }
}
