/*
 * Holds one LoRa uplink as binary fields: a 64-bit ObjeniousId, timestamp, fixed-point
 * coordinates, location precision, device serial, SF, RSSI, message count and a trailing payload.
 * Raw bytes are decoded through AbstractBin.Read, or the fields are filled from a
 * LoRa.ObjeniousMessage. Both constructors call RegisterAll, so they share one field order.
 */
using System;
using System.Linq;
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public class GenericLoRaObjenious : AbstractBin, ILoRaMessage
    {
        public BinInt64 ObjeniousId { get; set; }
        public BinTimestamp Timestamp { get; set; }
        public BinInt32 Latitude { get; set; }
        public BinInt32 Longitude { get; set; }
        public BinUInt16 GeolocPrecision { get; set; }
        public BinLoRaDeviceSerial DeviceSerial { get; set; }
        public BinByte SF { get; set; }
        public BinByte Rssi { get; set; }
        public BinInt32 MsgCount { get; set; }
        public BinByteArray Payload { get; set; }

        public GenericLoRaObjenious(byte[] data)
        {
            // Créé les BIN
            this.ObjeniousId = new BinInt64();
            this.Timestamp = new BinTimestamp();
            this.Latitude = new BinInt32();
            this.Longitude = new BinInt32();
            this.GeolocPrecision = new BinUInt16();
            this.DeviceSerial = new BinLoRaDeviceSerial();
            this.SF = new BinByte();
            this.Rssi = new BinByte();
            this.MsgCount = new BinInt32();
            // ObjeniousId comes first, so its size is subtracted too, and the payload is every
            // byte left after the nine fixed fields.
            int payloadLength = data.Length - this.ObjeniousId.GetSize() - this.Timestamp.GetSize() - this.Latitude.GetSize() - this.Longitude.GetSize() - this.GeolocPrecision.GetSize() - this.DeviceSerial.GetSize() - this.SF.GetSize() - this.Rssi.GetSize() - this.MsgCount.GetSize();
            this.Payload = new BinByteArray(payloadLength);

            // Enregistre les BIN pour le Get/Put
            this.RegisterAll();

            // Sérialisation
            this.Read(data);
        }

        // Enregistrement des BIN
        private void RegisterAll()
        {
            this.Register(this.ObjeniousId, this.Timestamp, this.Latitude, this.Longitude, this.GeolocPrecision, this.DeviceSerial, this.SF, this.Rssi, this.MsgCount, this.Payload);
        }

        public GenericLoRaObjenious(LoRa.ObjeniousMessage message)
        {
            ObjeniousId = new BinInt64((long)message.Device_id);
            // Unlike GenericLoRaKpn, this takes the message timestamp as given, with no
            // ToUniversalTime conversion.
            Timestamp = new BinTimestamp(message.Timestamp);
            // Coordinates are scaled by 100000 and rounded, so a longitude of 2.35222 is stored as
            // 235222.
            Latitude = new BinInt32(Convert.ToInt32(message.Lat * 100000d));
            Longitude = new BinInt32(Convert.ToInt32(message.Lng * 100000d));
            // Convert.ToUInt16 throws OverflowException for a precision that is negative or above
            // 65535.
            GeolocPrecision = new BinUInt16(Convert.ToUInt16(message.Geolocation_precision));
            DeviceSerial = new BinLoRaDeviceSerial(DeviceUtils.DeviceEuiToSerial(message.Device_properties.Deveui));
            SF = new BinByte(message.Protocol_data.SF);
            // The RSSI magnitude is stored without a cap. For example, -87 gives 87, while a
            // magnitude beyond 255 makes Convert.ToByte throw.
            Rssi = new BinByte(Convert.ToByte(Math.Abs(message.Protocol_data.Rssi)));
            MsgCount = new BinInt32(message.Count);
            // As in GenericLoRaKpn, the text is uppercased before ByteUtils.stringToByteArray
            // converts it to bytes.
            Payload = new BinByteArray(ByteUtils.stringToByteArray(message.Payload_cleartext.ToUpper()));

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
