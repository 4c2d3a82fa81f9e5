/*
 * Represents one LoRa uplink as a fixed set of binary fields followed by a variable-length
 * payload. It can be built two ways: parsed from raw bytes, or filled from an OrangeMessage whose
 * network metadata is clamped and scaled to fit each field. Both constructors create every field
 * and then call RegisterAll, which registers the fields in a single order that both paths share.
 * The three read-only properties at the end expose the serial, payload bytes and receipt time
 * through ILoRaMessage.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.LoRa;
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
	public class GenericLoRaOrange : AbstractBin, ILoRaMessage
	{
		public BinLoRaDeviceSerial DeviceSerial { get; set; }
        public BinTimestamp Timestamp { get; set; }
		public BinByteArray Payload { get; set; }

		public BinByte SF { get; set; }
		public BinByte Rssi { get; set; }
		public BinByte SNR { get; set; }
		public BinByte SignalLevel { get; set; }

		public BinInt32 MsgCount { get; set; }
		public BinInt32 Latitude { get; set; }
		public BinInt32 Longitude { get; set; }
		public BinUInt16 GeolocPrecision { get; set; }

		public GenericLoRaOrange(byte[] data)
		{
			DeviceSerial = new BinLoRaDeviceSerial();
			Timestamp = new BinTimestamp();

			SF = new BinByte();
			Rssi = new BinByte();
			SNR = new BinByte();
			SignalLevel = new BinByte();

			Latitude = new BinInt32();
            Longitude = new BinInt32();
            GeolocPrecision = new BinUInt16();

			MsgCount = new BinInt32();
			// The payload has no length field of its own, so its length is whatever remains of
			// data after all fixed-size fields. The input must therefore be at least as long as
			// those fixed fields together.
			int lengthPayload = data.Length - DeviceSerial.GetSize() - Timestamp.GetSize() - SF.GetSize() - Rssi.GetSize() - 
                SNR.GetSize() - SignalLevel.GetSize() - Latitude.GetSize() - Longitude.GetSize() - GeolocPrecision.GetSize() - MsgCount.GetSize();
            Payload = new BinByteArray(lengthPayload);

			// The fields exist at this point with default values; after registration, Read(data)
			// fills them from the buffer.
			RegisterAll();
			Read(data);
		}

		private void RegisterAll()
		{
			// Both constructors go through this method, so the byte-parsed and message-built
			// objects register the same fields in the same order.
			Register(DeviceSerial, Timestamp, SF, Rssi, SNR, SignalLevel, Latitude, Longitude, GeolocPrecision, MsgCount, Payload);
		}

		public GenericLoRaOrange(OrangeMessage message)
		{
			DeviceSerial = new BinLoRaDeviceSerial(DeviceUtils.DeviceEuiToSerial(message.Metadata.Network.Lora.DevEUI));
			Timestamp = new BinTimestamp(message.Timestamp);

			SF = new BinByte(Convert.ToByte(message.Metadata.Network.Lora.Sf));

			// RSSI is stored as a positive magnitude in one byte; for example, -112.4 becomes
			// 112.4 and Convert.ToByte rounds it to 112. Magnitudes above 255 are stored as 0.
			float temp = Math.Abs(message.Metadata.Network.Lora.Rssi);
			if(temp >= byte.MinValue && temp <= byte.MaxValue)
			{
				Rssi = new BinByte(Convert.ToByte(temp));
			}
			else
			{
				Rssi = new BinByte(0);
			}
			// SNR is not made positive, so any negative SNR such as -5 falls outside 0..255 and is
			// stored as 0.
			if(message.Metadata.Network.Lora.Snr >= byte.MinValue && message.Metadata.Network.Lora.Snr <= byte.MaxValue)
			{
				SNR = new BinByte(Convert.ToByte(message.Metadata.Network.Lora.Snr));
			}
			else
			{
				SNR = new BinByte(0);
			}
			if (message.Metadata.Network.Lora.SignalLevel >= byte.MinValue && message.Metadata.Network.Lora.SignalLevel <= byte.MaxValue)
			{
				SignalLevel = new BinByte(Convert.ToByte(message.Metadata.Network.Lora.SignalLevel));
			}
			else
			{
				SignalLevel = new BinByte(0);
			}

			if (message.Metadata.Network.Lora.Location == null)
			{
				Latitude = new BinInt32((Int32)0);
                Longitude = new BinInt32((Int32)0);
                GeolocPrecision = new BinUInt16(0);
            }
            else
			{
                // Coordinates are scaled by 100000 into integers, keeping five decimals; for
                // example, 48.85661 becomes 4885661.
                Latitude = new BinInt32(Convert.ToInt32(message.Metadata.Network.Lora.Location.Lat * 100000));
                Longitude = new BinInt32(Convert.ToInt32(message.Metadata.Network.Lora.Location.Lon * 100000));
                // Accuracy values of 65535 or more are capped at ushort.MaxValue so they fit the
                // 16-bit field.
                if (message.Metadata.Network.Lora.Location.Accuracy < ushort.MaxValue)
                {
                    GeolocPrecision = new BinUInt16(Convert.ToUInt16(message.Metadata.Network.Lora.Location.Accuracy));
                }
                else
                {
                    GeolocPrecision = new BinUInt16(ushort.MaxValue);
                }
            }

            MsgCount = new BinInt32(message.Metadata.Network.Lora.Fcnt);
			// The payload text is upper-cased before ByteUtils.stringToByteArray turns it into the
			// bytes stored in Payload.
			Payload = new BinByteArray(ByteUtils.stringToByteArray(message.Value.Payload.ToUpper()));

			RegisterAll();
		}

		public string SerialNumber { get { return DeviceSerial.Serial; } }
		public byte[] PayloadLoRa { get { return Payload.Bytes; } }
		public DateTime ReceiptDate { get { return Timestamp.DateTime; } }
	}
}
