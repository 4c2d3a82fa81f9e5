namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlarmThresholdType : byte
    {
        NoAlarm = 0,

        /// <summary>
        /// The tens digit picks the kind (0 continuous, 1 accumulate, 2 MKT, 5 opening); e.g. 13 is
        /// accumulate high not critical.
        /// </summary>
        Continuous_High_Critical = 1,

        Continuous_Low_Critical = 2,

        Continuous_High_NotCritical = 3,

        Continuous_Low_NotCritical = 4,

        Accumulate_High_Critical = 11,

        Accumulate_Low_Critical = 12,

        Accumulate_High_NotCritical = 13,

        Accumulate_Low_NotCritical = 14,

        MKT_Critical = 21,

        MKT_NotCritical = 23,

        Opening_Critical = 51,

        Opening_NotCritical = 52,
    }
}
