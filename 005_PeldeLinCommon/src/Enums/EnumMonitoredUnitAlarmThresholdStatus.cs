namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// 0 = Pas d'alarme
    /// 1 = Temporairement Inhibé par l'utilisateur
    /// 10 = Temporairement Snoozé par une action exterieure
    /// 99 = En alarme
    /// 100 = Prise en charge por l'utilisateur
    /// 200 = Temporairement Snoozé par l'utilisateur
    /// </summary>
    public enum EnumMonitoredUnitAlarmThresholdStatus : byte
    {
        /// <summary>
        /// Codes are sparse (0, 1, 10, 99, 100, 200), so compare against members rather than
        /// numeric ranges.
        /// </summary>
        NoAlarm = 00,
        Inhibated = 01,
        AlreadySnoozed = 10,
        Alarm = 99,
        TakenInCharge = 100,
        Snoozed = 200
    }
}
