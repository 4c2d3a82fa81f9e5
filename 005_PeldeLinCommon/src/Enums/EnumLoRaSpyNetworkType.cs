using System;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Type de réseau pour une trame LoRaSpy
    /// </summary>
    public enum EnumLoRaSpyNetworkType : byte
    {
        /// <summary>WAN</summary>
        WAN = 0,
        /// <summary>LAN</summary>
        LAN = 1,
        /// <summary>WAN et LAN (ouvert au maximum)</summary>
        LANandWAN = 2,
        /// <summary>Auto (gérer par le LoRaSpy)</summary>
        Auto = 3
    }
}
