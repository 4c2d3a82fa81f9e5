namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Niveau d'intégration pour une trame LoRaSpy
    /// </summary>
    public enum EnumLoRaSpyIntegrationLevel: byte
    {
        /// <summary>Non utilisé</summary>
        No = 0,
        /// <summary>TrÃ¨s faible</summary>
        VeryLow = 1,
        /// <summary>Faible</summary>
        Low = 3,
        /// <summary>Moyen</summary>
        Medium = 5,
        /// <summary>Fort</summary>
        High = 8,
        /// <summary>TrÃ¨s fort</summary>
        VeryHigh = 10
    }
}
