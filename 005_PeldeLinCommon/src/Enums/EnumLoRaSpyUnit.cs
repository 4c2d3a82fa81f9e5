namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Unités pour un LoRaSpy
    /// </summary>
    public enum EnumLoRaSpyUnit : byte
    {
        /// <summary>Non utilisé</summary>
        None = 0x00,
        /// <summary>Celsius</summary>
        Celsius = 0x01,
        /// <summary>Fahrenheit</summary>
        Fahrenheit = 0x02,
        /// <summary>Pourcentage</summary>
        Percentage = 0x03
    }
}
