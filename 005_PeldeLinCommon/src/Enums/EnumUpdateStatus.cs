namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// 0 = Pas de mise à jour
    /// 50 = Mise à jour en cours
    /// 100 = Modèle Mis à jour
    /// </summary>
    [NotI18n]
    public enum EnumUpdateStatus : byte
    {
        /// <summary>
        /// This enum shares 0, 50 and 100 with EnumMetrologyAdjustmentStatus but has no 150 code.
        /// </summary>
        NoUpdate = 0,
        UpdateSending = 50,
        Updated = 100
    }
}
