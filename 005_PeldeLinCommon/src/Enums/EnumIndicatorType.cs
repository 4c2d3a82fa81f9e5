
/*
 * Byte indicator kinds grouped by region: alerts 1–18, alarms 40–42, reports and documents 50–52,
 * and maintenance at 60.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumIndicatorType : byte
    {
        #region Alerts
        CurrentAlarms = 1,
        CurrentAlarmsMonitoredUnit = 2,
        CurrentAlarmsTechnical = 3,
        InhibitedMonitoredUnits = 4,
        SnoozedMonitoredUnits = 5,
        AlarmsToJustify = 6,
        TakeInCharge = 7,
        TakeInChargeMonitoredUnits = 8,
        TakeInChargeAlarmsTechnical = 9,

        /// <summary>
        /// The Fdck counters come in triplets of total, Ok and Nok, starting at 10 for the month,
        /// 13 for the week and 16 for today. Each period's Ok value is its total plus 1, and its
        /// Nok value is its total plus 2.
        /// </summary>
        FdckControlsCurrentMonth = 10,
        FdckControlsOkCurrentMonth = 11,
        FdckControlsNokCurrentMonth = 12,

        FdckControlsCurrentWeek = 13,
        FdckControlsOkCurrentWeek = 14,
        FdckControlsNokCurrentWeek = 15,

        FdckControlsToday = 16,
        FdckControlsOkToday = 17,
        FdckControlsNokToday = 18,
        #endregion Alerts


        #region Alarms
        PowerAlarms = 40,
        CaptorAlarms = 41,
        CommunicationProblem = 42,
        #endregion Alarms


        #region ReportAndDocument
        ReportAndDocument = 50,
        ScheduledReport = 51,
        NotReadDocument = 52,
        #endregion ReportAndDocument


        MonitoredUnitsInMaintenance = 60
    }
}
