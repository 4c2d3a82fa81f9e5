namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Couleurs disponibles pour les leds du NanoSpy
    /// </summary>
    public enum EnumNanoSpyLedColor : byte
    {
        /// <summary>Eteint</summary>
        Off = 0,
        /// <summary>Vert</summary>
        Green = 1,
        /// <summary>Rouge</summary>
        Red = 2,
        /// <summary>Bleu</summary>
        Blue = 3
    }
}
