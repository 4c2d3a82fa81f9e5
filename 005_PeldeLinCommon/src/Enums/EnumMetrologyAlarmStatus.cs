namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// 0 = Pas d'alarme
    /// 1 = En alarme
    /// 2 = Pirse en charge
    /// </summary>
    public enum EnumMetrologyAlarmStatus : byte
    {
        /// <summary>
        /// NoAlarm is 0, which is also the value of an unset field.
        /// </summary>
        NoAlarm = 00,
        InAlarm = 01,
        TakenInCharge = 02
    }
}
