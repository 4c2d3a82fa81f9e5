namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlertChoiceType : byte
    {
        /// <summary>
        /// Starts at 1, so the default value zero matches no member.
        /// </summary>
        Batch = 1,

        MonitoredUnit = 2,

        BatchTechnical = 3,

        NotUsedDevices = 4,
    }
}
