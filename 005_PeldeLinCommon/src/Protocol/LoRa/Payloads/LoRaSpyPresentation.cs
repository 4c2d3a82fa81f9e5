/*
 * Reads and writes the presentation frame: firmware and version bytes, model, probe type, status,
 * battery, RSSI, timestamp, a split flag byte, transmission period and an optional probe serial.
 * FromBin creates a new object for each field and reads them in wire order from a shared offset.
 * ToBin, GetSize and GetBytes follow the same order and the same condition for the serial, so the
 * buffer length matches what is written. The flag byte decides through HasProbeSerial whether the
 * serial is present, and the model chooses the flag given to BinProbeSerial.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpyPresentation : IBinReadableWritable {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; } // 1 Byte

        // 2 Bytes
        public BinByte FirmwareHi { get; set; }
        public BinByte FirmwareLo { get; set; }

        // 4 Bytes
        public BinByte VersionRevision { get; set; }
        public BinEnumByte<EnumLoRaSpyModel> Model { get; set; }
        public BinEnumByte<EnumLoRaSpyProbeType> ProbeType { get; set; }
        public BinUInt16 Status { get; set; }

        // 6 Bytes
        public BinByte BatteryLevel { private get; set; }
        public BinByte RSSI { get; set; }

        // 12 Bytes
        public BinTimestamp Timestamp { get; set; }

        // 13 Bytes
        public BinByteSplited NeedAckAndHasProbeSerial { get; set; }

        // 15 Bytes
        public BinTimeByte TransmissionPeriod { get; set; }

        // 16 Bytes
        public BinProbeSerial ProbeSerial { get; set; }

        public LoRaSpyPresentation(byte[] bytes) {
            Read(bytes);
        }

        /// <summary>
        /// Low part of the split flag byte; only the value 1 means an acknowledgement is requested.
        /// </summary>
        public bool NeedAck => NeedAckAndHasProbeSerial.LowValue == 1;
        /// <summary>
        /// High part of the same byte; only the value 1 means a probe serial follows the
        /// transmission period.
        /// </summary>
        public bool HasProbeSerial => NeedAckAndHasProbeSerial.HighValue == 1;

        public void FromBin(byte[] bytes, ref int offset) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            MessageType.FromBin(bytes, ref offset);
            FirmwareHi = new BinByte();
            FirmwareHi.FromBin(bytes, ref offset);
            FirmwareLo = new BinByte();
            FirmwareLo.FromBin(bytes, ref offset);
            VersionRevision = new BinByte();
            VersionRevision.FromBin(bytes, ref offset);
            Model = new BinEnumByte<EnumLoRaSpyModel>();
            Model.FromBin(bytes, ref offset);
            ProbeType = new BinEnumByte<EnumLoRaSpyProbeType>();
            ProbeType.FromBin(bytes, ref offset);
            Status = new BinUInt16();
            Status.FromBin(bytes, ref offset);
            BatteryLevel = new BinByte();
            BatteryLevel.FromBin(bytes, ref offset);
            RSSI = new BinByte();
            RSSI.FromBin(bytes, ref offset);
            Timestamp = new BinTimestamp();
            Timestamp.FromBin(bytes, ref offset);
            NeedAckAndHasProbeSerial = new BinByteSplited();
            NeedAckAndHasProbeSerial.FromBin(bytes, ref offset);
            TransmissionPeriod = new BinTimeByte();
            TransmissionPeriod.FromBin(bytes, ref offset);
            // The serial is read only when flagged and the frame has at least 28 bytes; otherwise
            // ProbeSerial is not assigned here and reading stops after the transmission period.
            if (HasProbeSerial && bytes.Length >= 28) {
                // Model has already been read at this point, which is why it can choose the flag
                // passed to BinProbeSerial.
                bool isModbusModel = Model.Value == EnumLoRaSpyModel.ModBus;
                ProbeSerial = new BinProbeSerial(isModbusModel);
                ProbeSerial.FromBin(bytes, ref offset);
            }
        }

        public void ToBin(byte[] data, ref int offset) {
            MessageType.ToBin(data, ref offset);
            FirmwareHi.ToBin(data, ref offset);
            FirmwareLo.ToBin(data, ref offset);
            VersionRevision.ToBin(data, ref offset);
            Model.ToBin(data, ref offset);
            ProbeType.ToBin(data, ref offset);
            Status.ToBin(data, ref offset);
            BatteryLevel.ToBin(data, ref offset);
            RSSI.ToBin(data, ref offset);
            Timestamp.ToBin(data, ref offset);
            NeedAckAndHasProbeSerial.ToBin(data, ref offset);
            TransmissionPeriod.ToBin(data, ref offset);
            // Same condition as GetSize, so the serial is written exactly when its bytes were
            // counted in the buffer length.
            if (HasProbeSerial && ProbeSerial != null) {
                ProbeSerial.ToBin(data, ref offset);
            }
        }

        public int GetSize() {
            var size =
                MessageType.GetSize()
                + FirmwareHi.GetSize() + FirmwareLo.GetSize()
                + VersionRevision.GetSize() + Model.GetSize() + ProbeType.GetSize() + Status.GetSize()
                + BatteryLevel.GetSize() + RSSI.GetSize()
                + Timestamp.GetSize()
                + NeedAckAndHasProbeSerial.GetSize()
                + TransmissionPeriod.GetSize();
            // A flagged frame whose serial was not read because it was too short is sized without
            // it, matching ToBin.
            if (HasProbeSerial && ProbeSerial != null) {
                size += ProbeSerial.GetSize();
            }
            return size;
        }

        public void Read(byte[] bytes) {
            var idx = 0;
            FromBin(bytes, ref idx);
        }

        public byte[] GetBytes() {
            var bytes = new byte[GetSize()];
            var idx = 0;
            ToBin(bytes, ref idx);
            return bytes;
        }

        public byte GetBatteryLevel(short deviceType) {
            if (deviceType == (short)EnumDeviceType.LoRaSpy_Temp
                || deviceType == (short)EnumDeviceType.LoRaSpy_TempES
                || deviceType == (short)EnumDeviceType.LoRaSpy_TempPlus) {
                // For these temperature types the byte holds two decimal digits: its hex text is
                // parsed as decimal, so 0x42 (66) gives "42" and returns 42. A byte whose hex text
                // contains A–F, such as 0x1A, makes Convert.ToByte throw FormatException.
                return Convert.ToByte(BatteryLevel.Value.ToString("X"));
            }
            // All other device types get the raw byte unchanged.
            return BatteryLevel.Value;
        }
    }
}
