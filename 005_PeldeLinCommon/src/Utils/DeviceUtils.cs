using PeldeLin.Common.Protocol.SW2P.Payloads;

namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Conversions entre le numéro de série d'un capteur LoRa et son DevEUI
    /// </summary>
    public static class DeviceUtils
    {
        /// <summary>
        /// DevEUI (préfixe C83B45 + numéro de série) vers numéro de série
        /// </summary>
        public static string DeviceEuiToSerial(string deviceEui)
        {
            return deviceEui.Substring(GenericLoRa.MAC_ADDRESS_START.Length);
        }

        /// <summary>
        /// Numéro de série vers DevEUI (préfixe C83B45 + numéro de série)
        /// </summary>
        public static string SerialToDeviceEui(string serial)
        {
            return GenericLoRa.MAC_ADDRESS_START + serial;
        }
    }
}
