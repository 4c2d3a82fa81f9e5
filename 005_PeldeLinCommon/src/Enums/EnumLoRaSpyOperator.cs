namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Liste des opérateurs pour une trame LoRaSpy
    /// </summary>
    [NotI18n]
    public enum EnumLoRaSpyOperator : byte
    {
        /// <summary>Inconnu</summary>
        Unknown = 0,
        /// <summary>Objenious</summary>
        Objenious = 1,
        /// <summary>Orange</summary>
        Orange = 2,
        /// <summary>Proximus</summary>
        Proximus = 3,
        /// <summary>SwissCom</summary>
        SwissCom = 4,
        /// <summary>Kpn</summary>
        Kpn = 5,
        /// <summary>Privé (DevAddr = 0x00xxxxxx)</summary>
        Private = 255
    }
  }
