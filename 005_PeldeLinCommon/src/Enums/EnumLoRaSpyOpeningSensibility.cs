namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Sensibilité du capteur d'OUVERTURE
    /// </summary>
    public enum EnumLoRaSpyOpeningSensibility : byte
    {
        /// <summary>Non renseigné</summary>
        NotUsed = (byte)0,
        /// <summary>High</summary>
        High = (byte)6,
        /// <summary>Standard</summary>
        Standard = (byte)14,
        /// <summary>Low</summary>
        Low = (byte)28,
    }
}
