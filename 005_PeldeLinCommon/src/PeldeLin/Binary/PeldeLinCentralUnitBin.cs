/*
 * Binary encoders and decoders for a flat byte format, where every type reads and writes its own
 * fields in a fixed order through a shared offset cursor. Each FromBin, ToBin and GetSize moves
 * the cursor past exactly the bytes it handles, so nested types can be chained. An archive holds
 * monitoring units, which hold measuring points, which hold measure and event archives; every list
 * is preceded on the wire by a count field. AbstractBin lets subclasses register their fields in
 * wire order and adds whole-message helpers. Callers size the buffer with GetSize before ToBin and
 * must keep each count field in step with its list.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Models;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Binary
{
    /// <summary>
    /// One measuring point: five header fields, then a counted list of measures and a counted list
    /// of events. FromBin and ToBin use the same field order, so a point written by ToBin can be
    /// read back by FromBin.
    /// </summary>
    public class BinMeasuringPoint : IBinReadableWritable, IBinReadable, IBinWritable
    {
        public BinInt16 Id { get; set; }
        public BinString255 Name { get; set; }
        public BinString255 Unit { get; set; }
        public BinByte Type { get; set; }
        public BinByte Precision { get; set; }

        /// <summary>
        /// Holds the number of measures to read or write. ToBin writes this stored value as it is
        /// and never reads it from Measures.Count, so the caller must update it whenever Measures
        /// changes.
        /// </summary>
        public BinInt32 NbMeasures { get; set; }
        public List<BinMeasureArchive> Measures { get; set; }
        public BinInt16 NbEvents { get; set; }
        public List<BinEventArchive> Events { get; set; }
        /// <summary>
        /// Leaves every field null. It is meant for FromBin, which creates all the fields. ToBin
        /// and GetSize need them to be set first.
        /// </summary>
        public BinMeasuringPoint()
        {
        }

        /// <summary>
        /// Creates fresh count objects and empty lists. Adding to Measures or Events later does not
        /// change NbMeasures or NbEvents.
        /// </summary>
        public BinMeasuringPoint(short id, string name, string unit, byte type, byte precision)
        {
            Id = new BinInt16(id);
            Name = new BinString255(name);
            Unit = new BinString255(unit);
            Type = new BinByte(type);
            Precision = new BinByte(precision);
            NbMeasures = new BinInt32();
            Measures = new List<BinMeasureArchive>();
            NbEvents = new BinInt16();
            Events = new List<BinEventArchive>();
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Id = new BinInt16();
            Id.FromBin(data, ref offset);
            Name = new BinString255();
            Name.FromBin(data, ref offset);
            Unit = new BinString255();
            Unit.FromBin(data, ref offset);
            Type = new BinByte();
            Type.FromBin(data, ref offset);
            Precision = new BinByte();
            Precision.FromBin(data, ref offset);
            NbMeasures = new BinInt32();
            NbMeasures.FromBin(data, ref offset);
            Measures = new List<BinMeasureArchive>();

            // Reads exactly NbMeasures.Value entries. A count of zero or a negative count reads
            // none and leaves the cursor at the NbEvents field.
            for (int i = 0; i < NbMeasures.Value; i++)
            {
                BinMeasureArchive m = new BinMeasureArchive();
                // Each measure gets the point's Precision object before it is decoded, so decoding
                // can use the precision stored in the point header. Every measure holds the same
                // BinByte instance, not a copy.
                m.Precision = Precision;
                m.FromBin(data, ref offset);
                Measures.Add(m);
            }

            // The event block comes right after the last measure. A wrong measure count therefore
            // shifts every byte read after this point.
            NbEvents = new BinInt16();
            NbEvents.FromBin(data, ref offset);
            Events = new List<BinEventArchive>();
            for (int i = 0; i < NbEvents.Value; i++)
            {
                BinEventArchive m = new BinEventArchive();
                m.FromBin(data, ref offset);
                Events.Add(m);
            }
        }

        /// <summary>
        /// Writes the fields in the same order FromBin reads them. The count is written before the
        /// items, and every list item is written whatever the count says.
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            Id.ToBin(data, ref offset);
            Name.ToBin(data, ref offset);
            Unit.ToBin(data, ref offset);
            Type.ToBin(data, ref offset);
            Precision.ToBin(data, ref offset);
            NbMeasures.ToBin(data, ref offset);
            foreach (BinMeasureArchive m in Measures)
            {
                m.ToBin(data, ref offset);
            }
            NbEvents.ToBin(data, ref offset);
            foreach (BinEventArchive e in Events)
            {
                e.ToBin(data, ref offset);
            }
        }

        /// <summary>
        /// Adds the fixed size of the seven scalar fields to the size of each item. With empty
        /// lists, the result is only the header plus the two count fields.
        /// </summary>
        public int GetSize()
        {
            int size = Id.GetSize() + Name.GetSize() + Unit.GetSize() + Type.GetSize() + Precision.GetSize() + NbMeasures.GetSize() + NbEvents.GetSize();
            foreach (BinMeasureArchive m in Measures)
            {
                size += m.GetSize();
            }
            foreach (BinEventArchive e in Events)
            {
                size += e.GetSize();
            }
            return size;
        }
    }

    /// <summary>
    /// A monitoring unit: an id, a name and a list of measuring points with a one-byte count, so a
    /// unit can hold at most 255 points.
    /// </summary>
    public class BinMonitoringUnit : IBinReadableWritable, IBinReadable, IBinWritable
    {
        public BinInt16 Id { get; set; }
        public BinString255 Name { get; set; }
        public BinByte NbMeasuringPoints { get; set; }
        public List<BinMeasuringPoint> MeasuringPoints { get; set; }

        public BinMonitoringUnit()
        {

        }

        /// <summary>
        /// The point count starts as a new BinByte and is never updated from MeasuringPoints. The
        /// caller sets it to match the list before ToBin.
        /// </summary>
        public BinMonitoringUnit(short id, string name)
        {
            Id = new BinInt16(id);
            Name = new BinString255(name);
            NbMeasuringPoints = new BinByte();
            MeasuringPoints = new List<BinMeasuringPoint>();
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Id = new BinInt16();
            Id.FromBin(data, ref offset);
            Name = new BinString255();
            Name.FromBin(data, ref offset);
            NbMeasuringPoints = new BinByte();
            NbMeasuringPoints.FromBin(data, ref offset);
            MeasuringPoints = new List<BinMeasuringPoint>();

            // The loop runs NbMeasuringPoints.Value times. Each point's FromBin advances the
            // cursor by that point's full size, lists included, so the next point starts in the
            // right place.
            for (int i = 0; i < NbMeasuringPoints.Value; i++)
            {
                BinMeasuringPoint m = new BinMeasuringPoint();
                m.FromBin(data, ref offset);
                MeasuringPoints.Add(m);
            }
        }

        /// <summary>
        /// Writes the header and then every point in list order. The layout matches FromBin only if
        /// NbMeasuringPoints equals the list length.
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            Id.ToBin(data, ref offset);
            Name.ToBin(data, ref offset);
            NbMeasuringPoints.ToBin(data, ref offset);

            foreach (BinMeasuringPoint m in MeasuringPoints)
            {
                m.ToBin(data, ref offset);
            }
        }

        /// <summary>
        /// The size is exact only after the child lists are complete, because each point's size
        /// depends on its own measures and events.
        /// </summary>
        public int GetSize()
        {
            int size = Id.GetSize() + Name.GetSize() + NbMeasuringPoints.GetSize();
            foreach (BinMeasuringPoint m in MeasuringPoints)
            {
                size += m.GetSize();
            }
            return size;
        }
    }

    /// <summary>
    /// Packs two alarm modes into one byte: V1 in the low nibble and V2 in the high nibble. Each
    /// mode must be in 0 to 15 to round-trip.
    /// </summary>
    public class BinLoRaSpyAlarmMode : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private byte value;

        public BinLoRaSpyAlarmMode()
        {
        }

        public EnumLoRaSpyAlarmMode AlarmModeV1
        {
            get
            {
                // Keeps the low four bits. For a stored 0x32, 0x32 & 0x0F gives mode 2.
                return (EnumLoRaSpyAlarmMode)(value & 0x0F);
            }
        }

        public EnumLoRaSpyAlarmMode AlarmModeV2
        {
            get
            {
                // Keeps the high four bits and shifts them down. For a stored 0x32, (0x32 & 0xF0)
                // >> 4 gives mode 3.
                return (EnumLoRaSpyAlarmMode)((value & 0xF0) >> 4);
            }
        }

        public BinLoRaSpyAlarmMode(EnumLoRaSpyAlarmMode alarmModeV1, EnumLoRaSpyAlarmMode alarmModeV2)
        {
            Set(alarmModeV1, alarmModeV2);
        }

        public void Set(EnumLoRaSpyAlarmMode alarmModeV1, EnumLoRaSpyAlarmMode alarmModeV2)
        {
            // V2 is shifted into the high nibble and ORed with V1. For V1 = 2 and V2 = 3, (3 << 4)
            // | 2 gives 0x32. V1 is not masked, so a V1 above 15 would set bits that AlarmModeV2
            // reads.
            value = (byte)(((byte)alarmModeV2 << 4) | ((byte)alarmModeV1));
        }

        public int GetSize()
        {
            return 1;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, value);
        }
    }

    /// <summary>
    /// A 16-bit status word read as flags. Bits 0 to 6 and bits 9 and 10 are single flags, and bits
    /// 7 and 8 together form the LED colour. The word changes only through the constructor or
    /// FromBin.
    /// </summary>
    public class BinRelayAlarmStatus : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private ushort status;

        public BinRelayAlarmStatus()
        {

        }

        public BinRelayAlarmStatus(ushort _status)
        {
            status = _status;
        }

        public bool RUF
        {
            get
            {
                return ((status & 0x0001) == 0x0001);
            }
        }

        public bool DefaultBattery
        {
            get
            {
                return ((status & 0x0002) == 0x0002);
            }
        }

        public bool RelayState
        {
            get
            {
                return ((status & 0x0004) == 0x0004);
            }
        }

        public bool BuzzerState
        {
            get
            {
                return ((status & 0x0008) == 0x0008);
            }
        }

        public bool Ruf4
        {
            get
            {
                return ((status & 0x0010) == 0x0010);
            }
        }

        public bool Ruf5
        {
            get
            {
                return ((status & 0x0020) == 0x0020);
            }
        }

        public bool Ruf6
        {
            get
            {
                return ((status & 0x0040) == 0x0040);
            }
        }

        /// <summary>
        /// Takes bits 7 and 8 as a two-bit number from 0 to 3. For a status of 0x0100, (0x0100
        /// &amp; 0x0180) &gt;&gt; 7 gives 2.
        /// </summary>
        public EnumNanoSpyLedColor LedColor
        {
            get
            {
                return (EnumNanoSpyLedColor)Convert.ToByte((status & 0x0180) >> 7);
            }
        }

        public bool DefaultFlashSerie
        {
            get
            {
                return ((status & 0x0200) == 0x0200);
            }
        }

        public bool DefaultButton
        {
            get
            {
                return ((status & 0x0400) == 0x0400);
            }
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readUInt16R(data, ref offset, ref status);
        }

        public int GetSize()
        {
            return 2;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeUInt16R(data, ref offset, status);
        }

        /// <summary>
        /// Lists only the named flags and the colour. RUF and Ruf4 to Ruf6 are left out of the
        /// text.
        /// </summary>
        public override string ToString()
        {
            return "DefaultBattery:" + DefaultBattery + " RelayState:" + RelayState + "BuzzerState:" + BuzzerState + " LedColor:" + LedColor + " DefaultFlashSerie:" + DefaultFlashSerie + " DefaultButton:" + DefaultButton + " ";
        }
    }

    /// <summary>
    /// Carries a TimeByte as a single byte on the wire. The conversion between the byte and the
    /// time span is left to TimeByte.
    /// </summary>
    public class BinTimeByte : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private TimeByte value;

        public TimeSpan TimeSpan { get { return value.TimeSpan; } }

        /// <summary>
        /// The setter wraps the raw byte in a new TimeByte. The getter returns the byte that ToBin
        /// would write.
        /// </summary>
        public byte ByteValue
        {
            set
            {
                this.value = new TimeByte(value);
            }
            get
            {
                return value.ByteValue;
            }
        }

        public TimeByte Value
        {
            set
            {
                this.value = value;
            }
            get
            {
                return this.value;
            }
        }

        public BinTimeByte()
        {
        }

        public BinTimeByte(TimeByte _value)
        {
            value = _value;
        }

        public int GetSize()
        {
            return 1;
        }

        /// <summary>
        /// Reads one byte and builds a new TimeByte from it. The object held before the read is
        /// replaced, not changed.
        /// </summary>
        public void FromBin(byte[] data, ref int offset)
        {
            byte byteValue = 0;
            ByteUtils.readByteR(data, ref offset, ref byteValue);

            value = new TimeByte(byteValue);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, value.ByteValue);
        }
    }

    /// <summary>
    /// Has the same layout and behaviour as BinInt16. It only gives LoRa measure type 1 its own
    /// type.
    /// </summary>
    public class BinLoRaMeasure1 : BinInt16
    {
        public BinLoRaMeasure1() : base()
        {
        }
    }

    /// <summary>
    /// LoRa measure type 2: a 16-bit measure followed by a one-byte open flag. Both constructors
    /// create the fields, so FromBin fills the existing instances.
    /// </summary>
    public class BinLoRaMeasure2 : IBinReadableWritable, IBinReadable, IBinWritable
    {
        public BinInt16 Measure { get; set; }
        public BinBoolean IsOpen { get; set; }

        public BinLoRaMeasure2()
        {
            Measure = new BinInt16();
            IsOpen = new BinBoolean();
        }

        public BinLoRaMeasure2(short measure, bool isOpen)
        {
            Measure = new BinInt16(measure);
            IsOpen = new BinBoolean(isOpen);
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Measure.FromBin(data, ref offset);
            IsOpen.FromBin(data, ref offset);
        }

        public int GetSize()
        {
            return Measure.GetSize() + IsOpen.GetSize();
        }

        public void ToBin(byte[] data, ref int offset)
        {
            Measure.ToBin(data, ref offset);
            IsOpen.ToBin(data, ref offset);
        }
    }

    /// <summary>
    /// A 32-bit unsigned value in which uint.MaxValue stands for null. It always takes four bytes,
    /// present or not.
    /// </summary>
    public class BinUInt32Nullbable : IBinReadableWritable, IBinReadable, IBinWritable
    {
        protected uint? value;

        public uint? Value
        {
            set
            {
                this.value = value;
            }
            get
            {
                return value;
            }
        }

        public BinUInt32Nullbable()
        {

        }

        public BinUInt32Nullbable(uint? _value)
        {
            value = _value;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            // The read value is compared with the sentinel. Because of this, a real value of
            // uint.MaxValue written by ToBin is read back as null.
            uint v = uint.MaxValue;
            ByteUtils.readUInt32R(data, ref offset, ref v);

            if (v == uint.MaxValue)
                value = null;
            else
                value = v;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // A null value is written as uint.MaxValue, the same sentinel FromBin turns back into
            // null.
            if (value == null)
                ByteUtils.writeUInt32R(data, ref offset, uint.MaxValue);
            else
                ByteUtils.writeUInt32R(data, ref offset, value.Value);
        }

        public int GetSize()
        {
            return 4;
        }
    }

    /// <summary>
    /// Top-level archive: start and end dates, a one-byte count of monitoring units (at most 255),
    /// the units, and finally the archive date.
    /// </summary>
    public class BinArchive : IBinReadableWritable, IBinReadable, IBinWritable
    {
        public BinDateTime StartDate { get; set; }
        public BinDateTime EndDate { get; set; }
        public BinByte NbUnits { get; set; }
        public List<BinMonitoringUnit> MonitoringUnits { get; set; }
        public BinDateTime ArchiveDate { get; set; }

        public BinArchive()
        {

        }

        /// <summary>
        /// NbUnits is a new count object that is not tied to MonitoringUnits. The caller sets it
        /// before ToBin so the count matches the list.
        /// </summary>
        public BinArchive(DateTime startDate, DateTime endDate, DateTime archiveDate)
        {
            StartDate = new BinDateTime(startDate);
            EndDate = new BinDateTime(endDate);
            ArchiveDate = new BinDateTime(archiveDate);
            NbUnits = new BinByte();
            MonitoringUnits = new List<BinMonitoringUnit>();
        }

        public void FromBin(byte[] data, ref int offset)
        {
            StartDate = new BinDateTime();
            StartDate.FromBin(data, ref offset);
            EndDate = new BinDateTime();
            EndDate.FromBin(data, ref offset);
            NbUnits = new BinByte();
            NbUnits.FromBin(data, ref offset);
            MonitoringUnits = new List<BinMonitoringUnit>();

            for (int i = 0; i < NbUnits.Value; i++)
            {
                BinMonitoringUnit m = new BinMonitoringUnit();
                m.FromBin(data, ref offset);
                MonitoringUnits.Add(m);
            }
            // ArchiveDate sits after the unit list, not next to the other two dates. It can only
            // be read once every unit has been fully read.
            ArchiveDate = new BinDateTime();
            ArchiveDate.FromBin(data, ref offset);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            StartDate.ToBin(data, ref offset);
            EndDate.ToBin(data, ref offset);
            NbUnits.ToBin(data, ref offset);

            foreach (BinMonitoringUnit m in MonitoringUnits)
            {
                m.ToBin(data, ref offset);
            }

            ArchiveDate.ToBin(data, ref offset);
        }

        /// <summary>
        /// The total depends on each unit's nested points, measures and events, so it must be
        /// computed after the tree is complete.
        /// </summary>
        public int GetSize()
        {
            int monitoringUnitsSize = 0;
            foreach (BinMonitoringUnit m in MonitoringUnits)
            {
                monitoringUnitsSize += m.GetSize();
            }
            return StartDate.GetSize() + EndDate.GetSize() + NbUnits.GetSize() + monitoringUnitsSize + ArchiveDate.GetSize();
        }

    }

    /// <summary>
    /// Base for messages made of a fixed series of fields. Subclasses call Register in wire order,
    /// and FromBin, ToBin and GetSize then walk Items in that same order.
    /// </summary>
    public abstract class AbstractBin : IBinReadableWritable, IBinReadable, IBinWritable, IBinObject
    {
        public List<IBinReadableWritable> Items { get; set; }

        public AbstractBin()
        {
            Items = new List<IBinReadableWritable>();
        }

        /// <summary>
        /// Reads each registered item in turn into the objects already held. Registration order is
        /// the only thing that fixes which bytes each item gets.
        /// </summary>
        public void FromBin(byte[] data, ref int offset)
        {
            foreach (IBinReadableWritable item in Items)
            {
                item.FromBin(data, ref offset);
            }
        }

        public void ToBin(byte[] data, ref int offset)
        {
            foreach (IBinReadableWritable item in Items)
            {
                item.ToBin(data, ref offset);
            }
        }

        /// <summary>
        /// Appends the items after any registered earlier. Registering the same item twice makes it
        /// appear twice in the message.
        /// </summary>
        protected void Register(params IBinReadableWritable[] items)
        {
            Items.AddRange(items);
        }

        public int GetSize()
        {
            int val = 0;
            foreach (IBinReadableWritable item in Items)
            {
                val += item.GetSize();
            }
            return val;
        }

        /// <summary>
        /// Allocates a buffer of exactly GetSize() bytes and writes from offset 0, so a correct
        /// GetSize in every item is needed to fill the buffer exactly.
        /// </summary>
        public byte[] GetBytes()
        {
            int offset = 0;
            byte[] bytes = new byte[GetSize()];
            ToBin(bytes, ref offset);

            return bytes;
        }

        /// <summary>
        /// Parses from the start of the message and reads only as many bytes as the items take.
        /// Extra trailing bytes are ignored.
        /// </summary>
        public void Read(byte[] message)
        {
            int offset = 0;
            FromBin(message, ref offset);
        }
    }

    /// <summary>
    /// A boolean stored as one byte.
    /// </summary>
    public class BinBoolean : IBinReadableWritable, IBinReadable, IBinWritable
    {
        public bool Value { get; set; }

        public BinBoolean()
        {
            Value = false;
        }

        public BinBoolean(bool val)
        {
            Value = val;
        }


        public void FromBin(byte[] data, ref int offset)
        {
            // Only a byte equal to 1 reads as true. Any other value, such as 2 or 0xFF, reads as
            // false.
            Value = data[offset] == 1;
            offset++;
        }

        public int GetSize()
        {
            return 1;
        }

        /// <summary>
        /// Writes 1 or 0 so that FromBin reads the value back unchanged.
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            if (Value)
            {
                data[offset] = 1;
            }
            else
            {
                data[offset] = 0;
            }
            offset++;
        }

        /// <summary>
        /// A null BinBoolean here raises NullReferenceException when Value is read.
        /// </summary>
        public static implicit operator bool(BinBoolean v)
        {
            return v.Value;
        }
    }

    /// <summary>
    /// A single unsigned byte with an implicit conversion to byte.
    /// </summary>
    public class BinByte : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private byte value;

        public byte Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public BinByte()
        {
        }

        public BinByte(byte _value)
        {
            value = _value;
        }

        public int GetSize()
        {
            return 1; // byte
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, value);
        }

        public static implicit operator byte(BinByte v)
        {
            return v.Value;
        }
    }

    /// <summary>
    /// Stores a DateTime as its Ticks count in the inherited 64-bit value. Only the ticks are kept,
    /// so DateTimeKind is lost and the read value has Kind Unspecified.
    /// </summary>
    public class BinDateTime : BinInt64
    {
        public DateTime DateTime
        {
            set { this.value = value.Ticks; }
            get { return new DateTime(value); }
        }

        public BinDateTime()
        {

        }

        public BinDateTime(DateTime _dt)
        {
            value = _dt.Ticks;
        }
    }

    /// <summary>
    /// A three-byte device serial, shown as six uppercase hexadecimal characters.
    /// </summary>
    public class BinDeviceSerial : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private byte deviceSerial1;
        private byte deviceSerial2;
        private byte deviceSerial3;

        public BinDeviceSerial()
        {

        }

        public BinDeviceSerial(string serial)
        {
            SerialString = serial;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref deviceSerial1);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial2);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial3);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, deviceSerial1);
            ByteUtils.writeByteR(data, ref offset, deviceSerial2);
            ByteUtils.writeByteR(data, ref offset, deviceSerial3);
        }

        public int GetSize()
        {
            return 3;
        }

        public byte DeviceSerial1 { get { return deviceSerial1; } set { deviceSerial1 = value; } }
        public byte DeviceSerial2 { get { return deviceSerial2; } set { deviceSerial2 = value; } }
        public byte DeviceSerial3 { get { return deviceSerial3; } set { deviceSerial3 = value; } }
        public string SerialString
        {
            get
            {
                // Each byte is formatted as two lowercase hex digits and the result is uppercased.
                // Bytes 0x0A, 0x1B and 0x2C give "0A1B2C".
                return string.Format("{0:x2}{1:x2}{2:x2}", deviceSerial1, deviceSerial2, deviceSerial3).ToUpper();
            }
            set
            {
                // The length is checked before any parsing. A null value fails on .Length with
                // NullReferenceException instead of MessageException.
                if (value.Length != 6) { throw new MessageException("Le numéro de série avec préfixe doit avoir 6 caractères : " + value); }

                try
                {
                    deviceSerial1 = ByteUtils.twoHexaCharsToByte(value[0], value[1]);
                    deviceSerial2 = ByteUtils.twoHexaCharsToByte(value[2], value[3]);
                    deviceSerial3 = ByteUtils.twoHexaCharsToByte(value[4], value[5]);
                }
                catch (Exception )
                {
                    throw new MessageException("Impossible d'écrire le numéro de série : "+ value);
                }
            }
        }
    }

    /// <summary>
    /// A four-byte serial whose first byte is a prefix and whose other three bytes are the serial
    /// proper.
    /// </summary>
    public class BinDeviceSerialWithPrefix : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private byte devicePrefix;
        private byte deviceSerial1;
        private byte deviceSerial2;
        private byte deviceSerial3;

        public BinDeviceSerialWithPrefix()
        {

        }

        /// <summary>
        /// Takes eight hex characters: the first two give the prefix and the remaining six give the
        /// three serial bytes. "01A0B0C0" gives prefix 0x01 and serial bytes 0xA0, 0xB0 and 0xC0.
        /// The length check is outside the try, so its exception reaches the caller as it is.
        /// </summary>
        public BinDeviceSerialWithPrefix(string serialWithPrefix)
        {
            if (serialWithPrefix.Length != 8) { throw new MessageException("Le numéro de série avec préfixe doit avoir 8 caractères : " + serialWithPrefix); }

            try
            {
                devicePrefix = ByteUtils.twoHexaCharsToByte(serialWithPrefix[0], serialWithPrefix[1]);
                string serialWithoutPrefix = serialWithPrefix.Substring(2);
                deviceSerial1 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[0], serialWithoutPrefix[1]);
                deviceSerial2 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[2], serialWithoutPrefix[3]);
                deviceSerial3 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[4], serialWithoutPrefix[5]);
            }
            catch (Exception )
            {
                throw new MessageException("Impossible d'écrire le numéro de série : " + serialWithPrefix);
            }
        }

        /// <summary>
        /// Uses the prefix byte as given and parses only the six-character serial. The byte order
        /// is the same as the other constructor's.
        /// </summary>
        public BinDeviceSerialWithPrefix(byte prefix, string serialWithoutPrefix)
        {
            if (serialWithoutPrefix.Length != 6) { throw new MessageException("Le numéro de série doit avoir 6 caractères : " + serialWithoutPrefix); }

            try
            {
                devicePrefix = prefix;
                deviceSerial1 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[0], serialWithoutPrefix[1]);
                deviceSerial2 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[2], serialWithoutPrefix[3]);
                deviceSerial3 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[4], serialWithoutPrefix[5]);
            }
            catch (Exception )
            {
                throw new MessageException("Impossible d'écrire le numéro de série : " + serialWithoutPrefix);
            }
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref devicePrefix);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial1);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial2);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial3);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, devicePrefix);
            ByteUtils.writeByteR(data, ref offset, deviceSerial1);
            ByteUtils.writeByteR(data, ref offset, deviceSerial2);
            ByteUtils.writeByteR(data, ref offset, deviceSerial3);
        }

        public int GetSize()
        {
            return 4;
        }

        public byte DevicePrefix { get { return devicePrefix; } set { devicePrefix = value; } }
        public byte DeviceSerial1 { get { return deviceSerial1; } set { deviceSerial1 = value; } }
        public byte DeviceSerial2 { get { return deviceSerial2; } set { deviceSerial2 = value; } }
        public byte DeviceSerial3 { get { return deviceSerial3; } set { deviceSerial3 = value; } }

        /// <summary>
        /// Leaves out the prefix. The serial from the example above gives "A0B0C0".
        /// </summary>
        public string SerialString
        {
            get
            {
                return string.Format("{0:x2}{1:x2}{2:x2}", deviceSerial1, deviceSerial2, deviceSerial3).ToUpper();
            }
        }

        /// <summary>
        /// Shows all four bytes, prefix first, as uppercase hex pairs separated by dots. The
        /// example above gives "01.A0.B0.C0".
        /// </summary>
        public string SerialDalrilinFormatString
        {
            get
            {
                return string.Format("{0:x2}.{1:x2}.{2:x2}.{3:x2}", devicePrefix, deviceSerial1, deviceSerial2, deviceSerial3).ToUpper();
            }
        }
    }

    /// <summary>
    /// A serial with a prefix plus a channel byte, five bytes in all. The channel is taken as given
    /// and is not checked.
    /// </summary>
    public class BinDeviceSerialWithPrefixWithChannel : IBinReadableWritable, IBinReadable, IBinWritable
    {
        private byte devicePrefix;
        private byte deviceSerial1;
        private byte deviceSerial2;
        private byte deviceSerial3;
        private byte channel;

        public BinDeviceSerialWithPrefixWithChannel()
        {

        }

        /// <summary>
        /// Parses the same eight-character string as BinDeviceSerialWithPrefix. The channel is
        /// stored inside the try, so it is set only if every serial byte parsed.
        /// </summary>
        public BinDeviceSerialWithPrefixWithChannel(string serialWithPrefix, byte channel)
        {
            if (serialWithPrefix.Length != 8) { throw new MessageException("Le numéro de série avec préfixe et voie doit avoir 8 caractères : " + serialWithPrefix); }

            try
            {
                devicePrefix = ByteUtils.twoHexaCharsToByte(serialWithPrefix[0], serialWithPrefix[1]);
                string serialWithoutPrefix = serialWithPrefix.Substring(2);
                deviceSerial1 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[0], serialWithoutPrefix[1]);
                deviceSerial2 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[2], serialWithoutPrefix[3]);
                deviceSerial3 = ByteUtils.twoHexaCharsToByte(serialWithoutPrefix[4], serialWithoutPrefix[5]);
                this.channel = channel;
            }
            catch (Exception )
            {
                throw new MessageException("Impossible de lire le numéro de série : " + serialWithPrefix);
            }
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref devicePrefix);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial1);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial2);
            ByteUtils.readByteR(data, ref offset, ref deviceSerial3);
            ByteUtils.readByteR(data, ref offset, ref channel);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, devicePrefix);
            ByteUtils.writeByteR(data, ref offset, deviceSerial1);
            ByteUtils.writeByteR(data, ref offset, deviceSerial2);
            ByteUtils.writeByteR(data, ref offset, deviceSerial3);
            ByteUtils.writeByteR(data, ref offset, channel);
        }

        public int GetSize()
        {
            return 5;
        }

        public byte DevicePrefix { get { return devicePrefix; } set { devicePrefix = value; } }
        public byte DeviceSerial1 { get { return deviceSerial1; } set { deviceSerial1 = value; } }
        public byte DeviceSerial2 { get { return deviceSerial2; } set { deviceSerial2 = value; } }
        public byte DeviceSerial3 { get { return deviceSerial3; } set { deviceSerial3 = value; } }
        public byte Channel { get { return channel; } set { channel = value; } }

        /// <summary>
        /// Shows only the three serial bytes. The prefix and the channel are not part of it.
        /// </summary>
        public string SerialString
        {
            get
            {
                return string.Format("{0:x2}{1:x2}{2:x2}", deviceSerial1, deviceSerial2, deviceSerial3).ToUpper();
            }
        }
    }

    /// <summary>
    /// Stores an enum value in one byte. E is only constrained to struct, so a type argument that
    /// is not an enum fails at run time in Enum.ToObject.
    /// </summary>
    public class BinEnumByte<E> : IBinReadableWritable, IBinReadable, IBinWritable where E : struct
    {
        private E value;

        public E Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public BinEnumByte()
        {
        }

        public BinEnumByte(E _value)
        {
            value = _value;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            byte byteValue = 0;
            ByteUtils.readByteR(data, ref offset, ref byteValue);

            // Enum.ToObject accepts any byte, including numbers that match no named member of E.
            // No check is made.
            value = (E)Enum.ToObject(typeof(E), byteValue);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Convert.ToByte throws OverflowException for underlying values outside 0 to 255, so
            // only enums that fit in a byte can be written.
            byte byteValue = Convert.ToByte(value);
            ByteUtils.writeByteR(data, ref offset, byteValue);
        }

        public int GetSize()
        {
            return 1; // byte
        }
    }

    /// <summary>
    /// Stores an enum value as a signed 16-bit number, using the same conversion pattern as
    /// BinEnumByte.
    /// </summary>
    public class BinEnumShort<E> : IBinReadableWritable, IBinReadable, IBinWritable where E : struct
    {
        private E value;

        public E Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public BinEnumShort()
        {
        }

        public BinEnumShort(E _value)
        {
            value = _value;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            short byteValue = 0;
            ByteUtils.readInt16R(data, ref offset, ref byteValue);

            // Values that match no named member of E are accepted without a check.
            value = (E)Enum.ToObject(typeof(E), byteValue);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Convert.ToInt16 throws OverflowException when the enum's underlying value is outside
            // the short range.
            short byteValue = Convert.ToInt16(value);
            ByteUtils.writeInt16R(data, ref offset, byteValue);
        }

        public int GetSize()
        {
            return 2;
        }
    }

    /// <summary>
    /// A LoRa device serial kept as a string and stored in five bytes. The ByteUtils helpers
    /// convert between the two.
    /// </summary>
    public class BinLoRaDeviceSerial : IBinReadableWritable, IBinReadable, IBinWritable
    {
        public string Serial { get; set; }

        public BinLoRaDeviceSerial()
        {

        }

        /// <summary>
        /// Only this constructor checks for ten characters and uppercases the string. A value set
        /// directly through Serial bypasses both.
        /// </summary>
        public BinLoRaDeviceSerial(string serial)
        {
            if ((serial == null) || (serial.Length != 10)) { throw new MessageException("Le numéro de série doit avoir 10 caractères : " + serial); }

            Serial = serial.ToUpper();
        }

        public void FromBin(byte[] data, ref int offset)
        {
            // Copies GetSize() bytes one by one from the cursor into a separate array, then turns
            // that array into the string.
            byte[] dataSerial = new byte[GetSize()];
            for (int i = 0; i < dataSerial.Length; i++)
            {
                dataSerial[i] = data[offset];
                offset++;
            }

            Serial = ByteUtils.byteArrayToString(dataSerial);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Copies as many bytes as the conversion produced, but always moves the cursor by
            // GetSize(), which is five. This keeps later fields at fixed positions.
            byte[] dataSerial = ByteUtils.stringToByteArray(Serial);
            ByteUtils.memcpy(data, offset, dataSerial, 0, dataSerial.Length);
            offset += GetSize();
        }

        public int GetSize()
        {
            return 5;
        }
    }
}
