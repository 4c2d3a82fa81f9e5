namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlarmTechnicalStatus : byte
    {
        New = 0,

        Renew = 1,

        TakenInCharge = 100,

        /// <summary>
        /// 255 is the byte maximum, so no status can sit above Validated.
        /// </summary>
        Validated = 255,
    }
}
