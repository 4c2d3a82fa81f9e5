namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAdminAlertSystem : byte
    {
        /// <summary>
        /// Zero, so an uninitialized EnumAdminAlertSystem reads as None.
        /// </summary>
        None = 0,

        [NotI18n]
        Eway = 1,

        MultitechModem = 2,

        [NotI18n]
        SyraNixAlert = 3,
    }
}
