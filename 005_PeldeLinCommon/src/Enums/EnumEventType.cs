
/*
 * Byte event kinds in bands: alarm kinds 3–18, a band from 100 to 170 in steps of ten,
 * communication events at 200–201, and User at the byte maximum 255.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumEventType : byte
    {
        Unknown = 0,
        TechnicalAlarm = 3,
        TopZone = 4,
        AutoControl = 5,
        Ack = 6,
        ThresholdAlarmHigh = 7,
        ThresholdAlarmLow = 8,

        /// <summary>
        /// For the High/Low pairs, each NotCritical form is two above its critical form (7→9,
        /// 15→17). For single alarms such as Mkt and Opening, it is one above (11→12, 13→14).
        /// </summary>
        ThresholdAlarmHighNotCritical = 9,
        ThresholdAlarmLowNotCritical = 10,

        ThresholdAlarmMkt = 11,
        ThresholdAlarmMktNotCritical = 12,

        ThresholdAlarmOpening = 13,
        ThresholdAlarmOpeningNotCritical = 14,


        ThresholdAlarmHighAccumulated = 15,
        ThresholdAlarmLowAccumulated = 16,
        ThresholdAlarmHighAccumulatedNotCritical =17,
        ThresholdAlarmLowAccumulatedNotCritical = 18,

        Snooze = 100,
        TakeInCharge = 110,
        Inhibition = 120,
        Maintenance = 130,
        Metrology = 140,
        Planning_InactivePeriod = 150,
        Value_InactivePeriod = 160,
        OpeningPeriod = 170,

        CommDefect = 200,
        GatewayChange = 201,

        User = 255
    }
}
