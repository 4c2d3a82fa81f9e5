namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlarmCriticity : byte
    {
        /// <summary>
        /// Numeric order ranks impact, from 0 for none to 200 for high.
        /// </summary>
        NoImpact = 0,

        Low = 100,

        Medium = 150,

        High = 200,
    }
}
