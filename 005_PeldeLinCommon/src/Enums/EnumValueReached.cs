namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Détecte à quel franchissement on prend la mesure en compte
    /// </summary>
    [NotI18n]
    public enum EnumValueReached : byte
    {
        /// <summary>
        /// Up is 0, so it is the default crossing direction.
        /// </summary>
        Up = 0,
        Down = 1
    }
}
