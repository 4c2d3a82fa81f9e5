namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Permet de savoir si l'appareil est un appareil de la gamme standard ou pas ! => Pour l'exceptionnelle ;)
    /// </summary>
    [NotI18n]
    public enum EnumMeasuringSystemType : byte
    {
        /// <summary>
        /// No member is 0, so the default value matches no type.
        /// </summary>
        Standard = 1,
        Customised = 2
    }
}
