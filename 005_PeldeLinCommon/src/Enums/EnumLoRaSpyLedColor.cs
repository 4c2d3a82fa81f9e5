namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Couleurs disponibles pour les voyants du LoRaSpy
    /// </summary>
    public enum EnumLoRaSpyLedColor : byte
    {
        /// <summary>Eteint</summary>
        Off = 0,
        /// <summary>Vert</summary>
        Green = 1,
        /// <summary>Rouge</summary>
        Red = 2,
        /// <summary>Bleu</summary>
        Blue = 3,
        /// <summary>Tout allumé</summary>
        AllOn = 4,
        /// <summary>Tout éteint</summary>
        AllOff = 5
    }
}
