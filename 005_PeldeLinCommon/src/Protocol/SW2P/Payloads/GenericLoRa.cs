/*
 * Maps a LoRa uplink to a flat binary record of fixed-size fields followed by a variable payload.
 * One constructor parses received bytes and the other builds the record from a LoRaMessage. Both
 * register the same fields in the same order. That order is the byte layout, so reordering either
 * list changes the format.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common;
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Protocol.LoRa;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Protocol.SW2P.Payloads {
    public class GenericLoRa : AbstractPayload {
        
        /// <summary>
        /// Only its length is used here: that many leading characters are cut from the DevEUI,
        /// without checking that they match.
        /// </summary>
        public const String MAC_ADDRESS_START = "C83B45";

        public BinInt64 ObjeniousId { get; set; }
        public BinTimestamp Timestamp { get; set; }
        public BinInt32 Latitude { get; set; }
        public BinInt32 Longitude { get; set; }
        public BinUInt16 GeolocPrecision { get; set; }
        public BinLoRaShortDeviceSerial ShortDeviceSerial { get; set; }
        public BinByte SF { get; set; }
        public BinByteArray Payload { get; set; }

        public GenericLoRa(byte[] data) {
            ObjeniousId = new BinInt64();
            Timestamp = new BinTimestamp();
            Latitude = new BinInt32();
            Longitude = new BinInt32();
            GeolocPrecision = new BinUInt16();
            ShortDeviceSerial = new BinLoRaShortDeviceSerial();
            SF = new BinByte();
            // Payload takes whatever bytes remain after the fixed-size fields, so a message
            // exactly as long as those fields yields an empty payload.
            int payloadLength = data.Length - ObjeniousId.GetSize() - Timestamp.GetSize() - Latitude.GetSize() -
                Longitude.GetSize() - GeolocPrecision.GetSize() - ShortDeviceSerial.GetSize() - SF.GetSize();
            if (payloadLength < 0) {
                throw new MessageException("Taille de message LoRa insuffisante : " + data.Length);
            }
            Payload = new BinByteArray(payloadLength);
            Register(new IBinReadableWritable[] {
                ObjeniousId, Timestamp, Latitude, Longitude, GeolocPrecision, ShortDeviceSerial, SF, Payload
            });
            Read(data);
        }

        public GenericLoRa(LoRaMessage message) {
            ObjeniousId = new BinInt64(message.Device_id);
            Timestamp = new BinTimestamp(message.Timestamp);
            // Coordinates are stored as degrees times 100000 in a 32-bit integer, e.g. 48.85661
            // becomes 4885661; Convert.ToInt32 rounds the product.
            Latitude = new BinInt32(Convert.ToInt32(message.Lat * 100000));
            Longitude = new BinInt32(Convert.ToInt32(message.Lng * 100000));
            GeolocPrecision = new BinUInt16(Convert.ToUInt16(message.Geolocation_precision));
            // A 16-character DevEUI minus the 6-character prefix leaves the 10 characters the
            // serial constructor requires; any other length throws MessageException.
            ShortDeviceSerial = new BinLoRaShortDeviceSerial(
                message.Device_properties.Deveui.Substring(MAC_ADDRESS_START.Length));
            SF = new BinByte(message.Protocol_data.SF);
            Payload = new BinByteArray(ByteUtils.stringToByteArray(message.Payload_cleartext.ToUpper()));
            Register(new IBinReadableWritable[] {
                ObjeniousId, Timestamp, Latitude, Longitude, GeolocPrecision, ShortDeviceSerial, SF, Payload
            });
        }
    }

}
