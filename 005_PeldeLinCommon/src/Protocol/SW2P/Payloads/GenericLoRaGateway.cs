/*
 * Holds one LoRa gateway uplink as an ordered set of binary fields: gateway serial, device serial,
 * timestamp, data rate, RSSI, frame counter and a trailing payload. One constructor decodes a
 * received byte array through AbstractBin.Read, and the other fills the fields from a
 * LoRa.GatewayMessage. Both register the same fields in the same order, so the two paths share one
 * field order.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public class GenericLoRaGateway : AbstractBin, ILoRaMessage
    {
        public BinLoRaGatewaySerial GatewayId { get; set; }
        public BinLoRaDeviceSerial DeviceSerial { get; set; }
        public BinTimestamp Timestamp { get; set; }
        public BinByte DataRate { get; set; }
        public BinByte Rssi { get; set; }
        public BinInt32 FrameCnt { get; set; }
        public BinByteArray Payload { get; set; }

        public GenericLoRaGateway(byte[] data)
        {
            // Créé les BIN
            this.GatewayId = new BinLoRaGatewaySerial();
            this.DeviceSerial = new BinLoRaDeviceSerial();
            this.Timestamp = new BinTimestamp();
            this.DataRate = new BinByte();
            this.Rssi = new BinByte();
            this.FrameCnt = new BinInt32();
            // The payload takes whatever bytes remain after the fixed-size fields. If those fields
            // total N bytes and data holds N + 12 bytes, Payload is 12 bytes long.
            int payloadLength = data.Length - this.GatewayId.GetSize() - this.DeviceSerial.GetSize() - this.Timestamp.GetSize() - this.DataRate.GetSize() - this.Rssi.GetSize() - this.FrameCnt.GetSize();
            this.Payload = new BinByteArray(payloadLength);

            // Enregistre les BIN pour le Get/Put
            this.Register(this.GatewayId, this.DeviceSerial, this.Timestamp, this.DataRate, this.Rssi, this.FrameCnt, this.Payload);

            // Sérialisation
            this.Read(data);
        }

        public GenericLoRaGateway(LoRa.GatewayMessage message)
        {
            this.GatewayId = new BinLoRaGatewaySerial(message.GatewayId);
            this.DeviceSerial = new BinLoRaDeviceSerial(DeviceUtils.DeviceEuiToSerial(message.DeviceEui));
            // The timestamp is the UTC time of this conversion, not a value taken from the
            // message, so ReceiptDate here reports when the object was built.
            this.Timestamp = new BinTimestamp(DateTime.UtcNow);
            this.DataRate = new BinByte(message.DataRate);
            // Only the magnitude is stored, so an RSSI of -87 becomes 87. A magnitude above the
            // byte range makes Convert.ToByte throw OverflowException.
            this.Rssi = new BinByte(Convert.ToByte(Math.Abs(message.Rssi)));
            this.FrameCnt = new BinInt32(message.FrameCnt);
            this.Payload = new BinByteArray(message.Payload);

            // Enregistre les BIN pour le Get/Put
            this.Register(this.GatewayId, this.DeviceSerial, this.Timestamp, this.DataRate, this.Rssi, this.FrameCnt, this.Payload);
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
