namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// 0 = Pas de mise à jour
    /// 50 = Mise à jour en cours
    /// 100 = Modèle Mis à jour
    /// 150 = Erreur mise à jour, réactiver la mise à jour.
    /// </summary>
    [NotI18n]
    public enum EnumMetrologyAdjustmentStatus : byte
    {
        /// <summary>
        /// The leading zero in 00 is still decimal, because C# has no octal literals.
        /// </summary>
        NoUpdate = 00,
        UpdateSending = 50,
        Success = 100,
        Error = 150
    }
}
