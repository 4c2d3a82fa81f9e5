namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Couleurs disponibles pour les leds du modem NanoSpy
    /// </summary>
    public enum EnumModemNanoSpyLedColor : byte
    {
        /// <summary>Eteint</summary>
        Off = 0x00,
        /// <summary>Rouge</summary>
        Red = 0x01,
        /// <summary>Vert</summary>
        Green = 0x02,
        /// <summary>Bleu</summary>
        Blue = 0x04,
        /// <summary>Couleur par défaut</summary>
        DefaultColor = 0x08,

        /// <summary>Rien + Couleur par défaut</summary>
        OffDefaultColor = 0x00 | 0x80,
        /// <summary>Rouge + Couleur par défaut</summary>
        RedDefaultColor = 0x01 | 0x80,
        /// <summary>Vert + Couleur par défaut</summary>
        GreenDefaultColor = 0x02 | 0x80,
        /// <summary>Bleu + Couleur par défaut</summary>
        BlueDefaultColor = 0x04 | 0x80
    }
}
