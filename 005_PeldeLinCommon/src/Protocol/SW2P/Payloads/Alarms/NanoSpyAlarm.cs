/*
 * Decodes and re-encodes a NanoSpy alarm frame by moving one byte cursor across its fields in a
 * fixed order. It implements IBinObject itself instead of using AbstractBin. Read calls FromBin on
 * each field, passing the shared index by reference so that each field advances it past its own
 * bytes. GetBytes does the same in reverse with ToBin. The channel count read just before the
 * measures decides how many measures are parsed. Read and GetBytes must keep the same field order
 * for a frame to round-trip.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    public class NanoSpyAlarm : IBinObject, INanoSpyMeasurePayload
    {
        public BinByte PacketName { get; set; }
        public BinDeviceSerial ModemSerial { get; set; }
        public BinDeviceSerial RelaySerial { get; set; }
        public BinNanoSpySerial SerialNumber { get; set; }
        public BinEnumByte<EnumNanoSpyModel> Model { get; set; }
        public BinTimestamp TimeStamp { get; set; }
        public BinNanoSpyStatus State { get; set; }
        public BinByte BatteryLevel { get; set; }
        public BinByte FirmwareHi { get; set; }
        public BinByte FirmwareLo { get; set; }
        public BinByte AlarmType { get; set; }
        public BinByte FirmwareRevision { get; set; }
        public BinByte NbChannel { get; set; }
        public BinList<BinNanoSpyMeasure> Measures { get; set; }

        public NanoSpyAlarm(byte[] data)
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
            AlarmType = new BinByte();
            FirmwareRevision = new BinByte();
            NbChannel = new BinByte();
            // Starts as an empty placeholder so that Measures is never null before Read runs. Read
            // replaces it once the channel count is known.
            Measures = new BinList<BinNanoSpyMeasure>(0);

            Read(data);
        }

        public void Read(byte[] data)
        {
            // The cursor starts at byte 0 and moves forward with each FromBin call. Fields must be
            // read in wire order, because none of them stores its own offset.
            int index = 0;
            PacketName.FromBin(data, ref index);
            ModemSerial.FromBin(data, ref index);
            RelaySerial.FromBin(data, ref index);
            SerialNumber.FromBin(data, ref index);
            Model.FromBin(data, ref index);
            TimeStamp.FromBin(data, ref index);
            State.FromBin(data, ref index);
            BatteryLevel.FromBin(data, ref index);
            FirmwareHi.FromBin(data, ref index);
            FirmwareLo.FromBin(data, ref index);
            AlarmType.FromBin(data, ref index);
            FirmwareRevision.FromBin(data, ref index);
            NbChannel.FromBin(data, ref index);

            // The list is sized from the byte just read, so it holds at most 255 measures. For
            // example, NbChannel 4 makes the list parse four measure records from the current
            // index.
            Measures = new BinList<BinNanoSpyMeasure>((int)NbChannel.Value);
            Measures.FromBin(data, ref index);
        }

        public byte[] GetBytes()
        {
            // The buffer length is the sum of each field's size. It therefore matches exactly what
            // the ToBin calls below write, as long as GetSize and ToBin agree for every field.
            byte[] data = new byte[PacketName.GetSize() +
                ModemSerial.GetSize() +
                RelaySerial.GetSize() +
                SerialNumber.GetSize() +
                Model.GetSize() +
                TimeStamp.GetSize() +
                State.GetSize() +
                BatteryLevel.GetSize() +
                FirmwareHi.GetSize() +
                FirmwareLo.GetSize() +
                AlarmType.GetSize() +
                FirmwareRevision.GetSize() +
                NbChannel.GetSize() +
                Measures.GetSize()];
            int index = 0;
            PacketName.ToBin(data, ref index);
            ModemSerial.ToBin(data, ref index);
            RelaySerial.ToBin(data, ref index);
            SerialNumber.ToBin(data, ref index);
            Model.ToBin(data, ref index);
            TimeStamp.ToBin(data, ref index);
            State.ToBin(data, ref index);
            BatteryLevel.ToBin(data, ref index);
            FirmwareHi.ToBin(data, ref index);
            FirmwareLo.ToBin(data, ref index);
            AlarmType.ToBin(data, ref index);
            FirmwareRevision.ToBin(data, ref index);
            // NbChannel is written as stored and is not recomputed from Measures. If values are
            // changed before encoding, it must be kept equal to the number of entries in the list.
            NbChannel.ToBin(data, ref index);
            Measures.ToBin(data, ref index);

            return data;
        }
    }
}
