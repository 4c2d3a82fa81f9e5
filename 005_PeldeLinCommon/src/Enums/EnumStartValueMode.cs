namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Modes de valeur de départ
    /// </summary>
    public enum EnumStartValueMode : byte
    {
        /// <summary>
        /// Dernière mesure
        /// </summary>
        LastValue = 1,
        /// <summary>
        /// Valeur moyennée
        /// </summary>
        Average = 2
    }
}
