namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Enumération qui permet de savoir d'où viennent les mesures !
    /// </summary>
    [NotI18n]
    public enum EnumMeasureType
    {
        /// <summary>
        /// The underlying type is int here, while most neighbouring enums use byte.
        /// </summary>
        Default = 0,
        LoRa_U_TOR = 1,
        LoRa_U_TOR_Alarm = 2,
        LoRa_Alarm = 3,
        LoRa_Redondance = 4,
        Nano_U_TOR = 5,
        Nano_U_Counting = 6,
        /// <summary>Labguard</summary>
        Labguard_Default = 7
    }
}
