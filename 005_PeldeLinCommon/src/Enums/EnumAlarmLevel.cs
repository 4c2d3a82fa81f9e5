namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlarmLevel : byte
    {
        /// <summary>
        /// Numeric order follows severity: 0 none, 1 not critical, 2 critical.
        /// </summary>
        NoAlarm = 0,

        NotCritical = 1,

        Critical = 2,
    }
}
