/*
 * Decodes a NanoSpy fast-monitoring alarm frame; only reading is provided. The class derives from
 * AbstractBin, but its constructor registers nothing. Instead it parses every field itself with
 * one cursor passed by reference, in the order the frame lays them out. The fields match
 * NanoSpyAlarm's up to FirmwareRevision. After that come a 16-bit alarm identifier, the measure
 * count and the measures.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    public class NanoSpyFastMonitoringAlarm : AbstractBin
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

        /// <summary>
        /// A partir de 1.0.0
        /// </summary>
        public BinUInt16 AlarmId { get; set; }

        /// <summary>
        /// A partir de 1.1.0
        /// </summary>
        public BinByte NbMeasures { get; set; }

        /// <summary>
        /// A partir de 1.1.0
        /// </summary>
        public BinList<BinNanoSpyMeasure> Measures { get; set; }

        public NanoSpyFastMonitoringAlarm(byte[] data)
        {
            // Shared read position. Each FromBin call consumes its field's bytes and advances this
            // value.
            int index = 0;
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
            AlarmId = new BinUInt16();
            NbMeasures = new BinByte();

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

            // Read directly after FirmwareRevision as an unsigned 16-bit value.
            AlarmId.FromBin(data, ref index);

            NbMeasures.FromBin(data, ref index);
            // Measures is created only here, after the count byte has been read. For example, a
            // count of 2 makes the list read two measure records from the current cursor.
            Measures = new BinList<BinNanoSpyMeasure>((int)NbMeasures.Value);
            Measures.FromBin(data, ref index);
        }
    }
}
