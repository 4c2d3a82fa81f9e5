/*
 * NanoSpy measure payload serialized field by field without AbstractBin. Read and GetBytes walk
 * the same fixed sequence, from PacketName to the measure list, with one shared position cursor.
 * The count byte NbChannel decides how many measures Read takes, while GetBytes writes whatever
 * Measures holds, so the two must agree for a packet to read back the same. Json turns the fields
 * into strings for a one-channel or two-channel shape.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Measures
{
    /// <summary>
    /// NanoSpy Measure payload - Auto Discover
    /// </summary>
    public class NanoSpyMeasure : IBinObject, IJsonable, INanoSpyMeasurePayload
    {
        /// <summary>
        /// Packet kind byte. The object constructor sets it to 16, and Read takes whatever the
        /// first byte holds.
        /// </summary>
        public BinByte PacketName { get; set; }

        /// <summary>
        /// The modem and relay serials follow PacketName in that order in both Read and GetBytes.
        /// </summary>
        public BinDeviceSerial ModemSerial { get; set; }

        public BinDeviceSerial RelaySerial { get; set; }

        public BinNanoSpySerial SerialNumber { get; set; }

        /// <summary>
        /// NanoSpy model
        /// </summary>
        public BinEnumByte<EnumNanoSpyModel> Model { get; set; }

        /// <summary>
        /// Date of data and time storage in the device (Timestamp)
        /// </summary>
        public BinTimestamp TimeStamp { get; set; }

        /// <summary>
        /// NanoSpy Status (for NANO HC only)
        /// </summary>
        public BinNanoSpyStatus State { get; set; }

        /// <summary>
        /// Battery Level (%) (0 to 100)
        /// </summary>
        public BinByte BatteryLevel { get; set; }

        /// <summary>
        /// FirmwareHi and FirmwareLo come from the versionHi and versionLo arguments and sit after
        /// BatteryLevel in the payload.
        /// </summary>
        public BinByte FirmwareHi { get; set; }

        public BinByte FirmwareLo { get; set; }

        /// <summary>
        /// RSSI
        /// </summary>
        public BinByte RSSI { get; set; }

        /// <summary>
        /// No constructor argument sets this. The object constructor keeps BinByte's default, and
        /// only Read fills it, from its slot between RSSI and NbChannel.
        /// </summary>
        public BinByte FirmwareRevision { get; set; }

        /// <summary>
        /// Number of channel of the NanoSpy
        /// </summary>
        public BinByte NbChannel { get; set; }

        /// <summary>
        /// Holds one entry per channel, and Read replaces the list with one sized from NbChannel.
        /// </summary>
        public BinList<BinNanoSpyMeasure> Measures { get; set; }

        /// <summary>
        /// NANo Spy Measure
        /// </summary>
        /// <param name="modemSerial">"AA0123"</param>
        /// <param name="relaySerial"></param>
        /// <param name="serial">"0001F23A"</param>
        /// <param name="model"></param>
        /// <param name="date"></param>
        /// <param name="status"></param>
        /// <param name="battery"></param>
        /// <param name="versionHi"></param>
        /// <param name="versionLo"></param>
        /// <param name="rssi"></param>
        /// <param name="measures"></param>
        public NanoSpyMeasure(string modemSerial, string relaySerial, string serial, EnumNanoSpyModel model, DateTime date, ushort status, byte battery, byte versionHi, byte versionLo, byte rssi
            , List<BinNanoSpyMeasure> measures)
        {
            PacketName = new BinByte(16);
            ModemSerial = new BinDeviceSerial(modemSerial);
            RelaySerial = new BinDeviceSerial(relaySerial);
            SerialNumber = new BinNanoSpySerial(serial);
            Model = new BinEnumByte<EnumNanoSpyModel>(model);
            TimeStamp = new BinTimestamp(date);
            State = new BinNanoSpyStatus(status);
            BatteryLevel = new BinByte(battery);
            FirmwareHi = new BinByte(versionHi);
            FirmwareLo = new BinByte(versionLo);
            RSSI = new BinByte(rssi);
            FirmwareRevision = new BinByte();
            // The cast keeps only the low byte of Count, so the list must hold at most 255
            // measures for NbChannel to match it. For example, a list of 2 gives NbChannel 2 and
            // the two-measure Json shape.
            NbChannel = new BinByte((byte)measures.Count);
            Measures = new BinList<BinNanoSpyMeasure>(measures);
        }

        /// <summary>
        /// Creates every field empty, then lets Read fill them from data in order.
        /// </summary>
        public NanoSpyMeasure(byte[] data)
        {
            PacketName = new BinByte();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();
            SerialNumber = new BinNanoSpySerial();
            Model = new BinEnumByte<EnumNanoSpyModel>();
            TimeStamp = new BinTimestamp();
            State = new BinNanoSpyStatus();
            BatteryLevel = new BinByte();
            FirmwareHi = new BinByte();
            FirmwareLo = new BinByte();
            RSSI = new BinByte();
            FirmwareRevision = new BinByte();
            NbChannel = new BinByte();
            // A placeholder list: Read rebuilds Measures once NbChannel is known.
            Measures = new BinList<BinNanoSpyMeasure>(0);
            Read(data);
        }

        public void Read(byte[] data)
        {
            // Each FromBin call advances position past its field, so these calls must stay in the
            // same order as the ToBin calls in GetBytes.
            var position = 0;
            PacketName.FromBin(data, ref position);
            ModemSerial.FromBin(data, ref position);
            RelaySerial.FromBin(data, ref position);
            SerialNumber.FromBin(data, ref position);
            Model.FromBin(data, ref position);
            TimeStamp.FromBin(data, ref position);
            State.FromBin(data, ref position);
            BatteryLevel.FromBin(data, ref position);
            FirmwareHi.FromBin(data, ref position);
            FirmwareLo.FromBin(data, ref position);
            RSSI.FromBin(data, ref position);
            FirmwareRevision.FromBin(data, ref position);
            NbChannel.FromBin(data, ref position);
            // The list is created only after NbChannel is read, so a count byte of 3 makes the
            // list expect three measures from the remaining bytes.
            Measures = new BinList<BinNanoSpyMeasure>(NbChannel.Value);
            Measures.FromBin(data, ref position);
        }

        public byte[] GetBytes()
        {
            // The buffer size is the sum of every field's GetSize, taken in the same order in
            // which the fields are written below.
            var buffer = new byte[PacketName.GetSize() + ModemSerial.GetSize() + RelaySerial.GetSize() + SerialNumber.GetSize()
                                        + Model.GetSize() + TimeStamp.GetSize() + State.GetSize() + BatteryLevel.GetSize() + FirmwareHi.GetSize()
                                        + FirmwareLo.GetSize() + RSSI.GetSize() + FirmwareRevision.GetSize()
                                        + NbChannel.GetSize() + Measures.GetSize()];

            var position = 0;
            PacketName.ToBin(buffer, ref position);
            ModemSerial.ToBin(buffer, ref position);
            RelaySerial.ToBin(buffer, ref position);
            SerialNumber.ToBin(buffer, ref position);
            Model.ToBin(buffer, ref position);
            TimeStamp.ToBin(buffer, ref position);
            State.ToBin(buffer, ref position);
            BatteryLevel.ToBin(buffer, ref position);
            FirmwareHi.ToBin(buffer, ref position);
            FirmwareLo.ToBin(buffer, ref position);
            RSSI.ToBin(buffer, ref position);
            FirmwareRevision.ToBin(buffer, ref position);
            NbChannel.ToBin(buffer, ref position);
            // Measures is written last, after the count byte that Read uses to size it.
            Measures.ToBin(buffer, ref position);
            return buffer;
        }

        public object Json
        {
            get
            {
                // Exactly one channel gives the one-measure shape. Any other NbChannel value takes
                // the branch that reads Items[0] and Items[1], and measures past the second are
                // left out.
                if (NbChannel.Value == 1)
                {
                    // Every value is turned into a string. Status uses State.ToString(), and
                    // Timestamp uses DateTime.ToString(), which formats with the current culture.
                    return new
                    {
                        PacketType = PacketName.Value.ToString(),
                        Modem = ModemSerial.SerialString,
                        Relay = RelaySerial.SerialString,
                        Serial = SerialNumber.SerialString,
                        Model = Model.Value.ToString(),
                        Timestamp = TimeStamp.DateTime.ToString(),
                        Status = State.ToString(),
                        Battery = BatteryLevel.Value.ToString(),
                        FirmwareHi = FirmwareHi.Value.ToString(),
                        FirmwareLo = FirmwareLo.Value.ToString(),
                        RSSI = RSSI.Value.ToString(),
                        NbChannel = NbChannel.Value.ToString(),
                        Measure1 = Measures.Items[0].ToString()
                    };
                }
                else
                {
                    // Same fields as the one-channel shape, plus Measure2 from the second list
                    // item.
                    return new
                    {
                        PacketType = PacketName.Value.ToString(),
                        Modem = ModemSerial.SerialString,
                        Relay = RelaySerial.SerialString,
                        Serial = SerialNumber.SerialString,
                        Model = Model.Value.ToString(),
                        Timestamp = TimeStamp.DateTime.ToString(),
                        Status = State.ToString(),
                        Battery = BatteryLevel.Value.ToString(),
                        FirmwareHi = FirmwareHi.Value.ToString(),
                        FirmwareLo = FirmwareLo.Value.ToString(),
                        RSSI = RSSI.Value.ToString(),
                        NbChannel = NbChannel.Value.ToString(),
                        Measure1 = Measures.Items[0].ToString(),
                        Measure2 = Measures.Items[1].ToString()
                    };
                }
            }
        }
    }
}
