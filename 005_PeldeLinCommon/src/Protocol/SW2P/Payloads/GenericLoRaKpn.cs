/*
 * Holds one LoRa uplink as binary fields: timestamp, latitude, longitude, location precision,
 * device serial, SF, RSSI, message count and a trailing payload. One constructor decodes raw bytes
 * with AbstractBin.Read, and the other converts the text fields of a LoRa.KpnMessage uplink. Both
 * go through RegisterAll, so they share one field order.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public class GenericLoRaKpn : AbstractBin, ILoRaMessage
    {
        public BinTimestamp Timestamp { get; set; }
        public BinInt32 Latitude { get; set; }
        public BinInt32 Longitude { get; set; }
        public BinUInt16 GeolocPrecision { get; set; }
        public BinLoRaDeviceSerial DeviceSerial { get; set; }
        public BinByte SF { get; set; }
        public BinByte Rssi { get; set; }
        public BinInt32 MsgCount { get; set; }
        public BinByteArray Payload { get; set; }

        public GenericLoRaKpn(byte[] data)
        {
            // Créé les BIN
            this.Timestamp = new BinTimestamp();
            this.Latitude = new BinInt32();
            this.Longitude = new BinInt32();
            this.GeolocPrecision = new BinUInt16();
            this.DeviceSerial = new BinLoRaDeviceSerial();
            this.SF = new BinByte();
            this.Rssi = new BinByte();
            this.MsgCount = new BinInt32();
            // The payload length is the input length minus the fixed field sizes, so every byte
            // left in data becomes the payload.
            int payloadLength = data.Length - this.Timestamp.GetSize() - this.Latitude.GetSize() - this.Longitude.GetSize() - this.GeolocPrecision.GetSize() - this.DeviceSerial.GetSize() - this.SF.GetSize() - this.Rssi.GetSize() - this.MsgCount.GetSize();
            this.Payload = new BinByteArray(payloadLength);

            // Enregistre les BIN pour le Get/Put
            this.RegisterAll();

            // Sérialisation
            this.Read(data);
        }

        // Enregistrement des BIN
        private void RegisterAll()
        {
            // This is the single list that sets the field order for both constructors, so
            // reordering it changes the order on both paths.
            this.Register(this.Timestamp, this.Latitude, this.Longitude, this.GeolocPrecision, this.DeviceSerial, this.SF, this.Rssi, this.MsgCount, this.Payload);
        }

        public GenericLoRaKpn(LoRa.KpnMessage message)
        {
            LoRa.KpnMessage.Uplink uplink = message.DevEUI_uplink;

            byte spFactParsed = 0;
            // TryParse leaves 0 when the text does not parse or does not fit in a byte. For
            // example, "12" gives 12 and "300" gives 0.
            byte.TryParse(uplink.SpFact, out spFactParsed);

            double rssiDouble = 0;
            double.TryParse(uplink.LrrRSSI, out rssiDouble);
            byte rssiByte = 0;
            // Only a negative RSSI is kept, stored as its magnitude and capped at 255. For
            // example, "-87" gives 87 and "-300" gives 255, while zero, positive or unparsable
            // text gives 0.
            if (rssiDouble < 0)
            {
                rssiDouble = Math.Abs(rssiDouble);
                if (rssiDouble > 255)
                {
                    rssiByte = 255;
                }
                else
                {
                    // Convert.ToByte rounds to the nearest integer, with ties going to the even
                    // number, so 112.5 stores 112.
                    rssiByte = Convert.ToByte(rssiDouble);
                }
            }

            int fCnt = 0;
            int.TryParse(uplink.FCntUp, out fCnt);

            double lat = 0;
            double.TryParse(uplink.DevLAT, out lat);

            double lng = 0;
            double.TryParse(uplink.DevLON, out lng);

            double geolocPrecision = 0;
            double.TryParse(uplink.DevLocRadius, out geolocPrecision);

            Timestamp = new BinTimestamp(uplink.Time.ToUniversalTime());
            // Coordinates are stored as fixed-point integers with five decimals, so 48.85661
            // becomes 4885661 after rounding by Convert.ToInt32.
            Latitude = new BinInt32(Convert.ToInt32(lat * 100000d));
            Longitude = new BinInt32(Convert.ToInt32(lng * 100000d));
            // Convert.ToUInt16 rounds the radius and throws OverflowException when it is negative
            // or above 65535.
            GeolocPrecision = new BinUInt16(Convert.ToUInt16(geolocPrecision));
            DeviceSerial = new BinLoRaDeviceSerial(DeviceUtils.DeviceEuiToSerial(uplink.DevEUI));
            SF = new BinByte(spFactParsed);
            Rssi = new BinByte(rssiByte);
            MsgCount = new BinInt32(fCnt);
            // The hex text is uppercased before conversion, so "0a1b" is passed on as "0A1B".
            Payload = new BinByteArray(ByteUtils.stringToByteArray(uplink.Payload_hex.ToUpper()));

            // Enregistre les BIN pour le Get/Put
            this.RegisterAll();
        }

        /// <summary>
        /// Renvoi le numéro de série du module LoRa
        /// </summary>
        public string SerialNumber
        {
            get { return DeviceSerial.Serial; }
        }


        public byte[] PayloadLoRa
        {
            get { return Payload.Bytes; }
        }

        /// <summary>
        /// Récupère la date de réception selon le Network Server
        /// </summary>
        public DateTime ReceiptDate
        {
            get { return Timestamp.DateTime; }
        }
    }
}
