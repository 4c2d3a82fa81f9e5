namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Modèle de connexion réseau d'un NanoSpy
    /// </summary>
    public enum EnumNanoSpyLinkModel : byte
    {
        /// <summary>
        /// Each _BLE code is its base plus 0x08; for example, 0x01 + 0x08 = 0x09.
        /// </summary>
        Ethernet = 0x01,
        Wifi = 0x03,
        EthernetPOE = 0x05,
        Ethernet_BLE = 0x09,
        Wifi_BLE = 0x0B,
        EthernetPOE_BLE = 0x0D

    }
}
