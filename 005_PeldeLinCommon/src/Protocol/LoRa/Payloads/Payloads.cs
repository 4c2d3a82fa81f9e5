/*
 * Turns LoRa probe payloads from raw byte arrays into typed fields, and typed fields back into
 * bytes. Each class holds one Bin* object per wire field. Reading walks a single position counter
 * through those objects in wire order, and each FromBin call advances it past the bytes it
 * consumed. Writing sums the GetSize results to allocate the buffer, then calls ToBin in the same
 * order. The three measure and alarm classes code that walk by hand and allow a variable-length
 * tail. The AbstractBin-derived classes instead pass their fields to Register and use the
 * inherited Read. Constructors taking byte[] parse at once, while constructors taking values build
 * outgoing messages.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.LoRa.Payloads {
    /// <summary>
    /// message LongRange message type = 0x80
    /// </summary>
    public class LoRaSpyAlarm : IBinObject {
        /// <summary>
        /// type is 0x80
        /// </summary>
        BinEnumByte<EnumLoRaMessageType> MessageType {
            // This property has no access modifier, so it is private: outside code never sees the
            // type byte, which is used only by Read and GetBytes.
            get;
            set;
        }
        /// <summary>
        /// The field comments in Read give this as 4 or 8 octets, so the offsets of every later
        /// field depend on how BinTimestamp sizes itself.
        /// </summary>
        public BinTimestamp TimeStamp {
            get;
            set;
        }
        /// <summary>
        /// 1 octet with: 
        /// 1st  bit V1, 
        /// 2nd  bit V2, 
        /// 3rd bit equal 1 if crossing, 
        /// 4th bit equal 1 if there is a higher alarm and 5th bit idem if there is a lower alarm (both for V1)
        /// </summary>
        public BinLoRaSpyAlarmChannel ChannelInfo {
            get;
            set;
        }
        public BinTimeByte TempoThreshold {
            get;
            set;
        }
        public BinInt16 ValueAlarm {
            get;
            set;
        }
        public BinInt16 ValueCrossing {
            get;
            set;
        }
        public BinTimeByte TempoThreshold2 {
            get;
            set;
        }
        public BinInt16 ValueAlarm2 {
            get;
            set;
        }
        public BinInt16 ValueCrossing2 {
            get;
            set;
        }
        /// <summary>
        /// true if the alarm contains 2 channels, TempoThreshold2, ValueAlarm2 and ValueCrossing2 are thus initialized
        /// </summary>
        public bool Has2Channel {
            get;
            set;
        }
        /// <summary>
        /// Every field object is created before Read because FromBin is an instance call that fills
        /// an existing object in place. The second-channel fields are created too, so they are
        /// non-null even when the payload has no second channel.
        /// </summary>
        public LoRaSpyAlarm(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            TimeStamp = new BinTimestamp();
            ChannelInfo = new BinLoRaSpyAlarmChannel();
            TempoThreshold = new BinTimeByte();
            ValueAlarm = new BinInt16();
            ValueCrossing = new BinInt16();
            TempoThreshold2 = new BinTimeByte();
            ValueAlarm2 = new BinInt16();
            ValueCrossing2 = new BinInt16();
            Read(data);
        }

        /// <summary>
        /// The fixed part is read first, in this order: type, timestamp, channel byte, then channel
        /// 1's tempo and alarm value. Anything left over is read as optional data, so the layout is
        /// decided only by how many bytes remain.
        /// </summary>
        public void Read(byte[] data) {
            // type
            int pos = 0;
            MessageType.FromBin(data, ref pos);
            // 4 or 8 octets
            TimeStamp.FromBin(data, ref pos);
            ChannelInfo.FromBin(data, ref pos);

            // Channel 1 
            TempoThreshold.FromBin(data, ref pos);
            ValueAlarm.FromBin(data, ref pos);
            // 2 octets (value of alert) 
            // only if crossing before lower alarm and higher alarm
            if (pos < data.Length) {
                ValueCrossing.FromBin(data, ref pos);
            }
            // else: crossing is lower OR higher alarm
            else {
                ValueCrossing.Value = ValueAlarm.Value;
            }

            // Channel 2 optionnal on 4 octets
            if (pos < data.Length) {
                Has2Channel = true;
                if (pos < data.Length)
                    TempoThreshold2.FromBin(data, ref pos);
                if (pos < data.Length)
                    ValueAlarm2.FromBin(data, ref pos);
                if (pos < data.Length)
                    ValueCrossing2.FromBin(data, ref pos);
            }
        }
        /// <summary>
        /// GetBytes does not look at Has2Channel. It writes the three channel-2 fields only when
        /// ChannelInfo reports an alarm type other than NoAlarm on both V1 and V2. It always writes
        /// ValueCrossing, even when Read filled it by copying ValueAlarm.
        /// </summary>
        public byte[] GetBytes() {
            int size = MessageType.GetSize() + TimeStamp.GetSize() + ChannelInfo.GetSize() + TempoThreshold.GetSize() + ValueAlarm.GetSize() + ValueCrossing.GetSize();
            // This condition must match the one at the write step below, so that the buffer size
            // equals exactly the bytes that ToBin writes.
            if (ChannelInfo.AlarmV1 != EnumLoRaSpyAlarmType.NoAlarm && ChannelInfo.AlarmV2 != EnumLoRaSpyAlarmType.NoAlarm) {
                size += TempoThreshold2.GetSize() + ValueAlarm2.GetSize() + ValueCrossing2.GetSize();
            }
            byte[] data = new byte[size];
            int pos = 0;
            MessageType.ToBin(data, ref pos);
            TimeStamp.ToBin(data, ref pos);
            ChannelInfo.ToBin(data, ref pos);
            TempoThreshold.ToBin(data, ref pos);
            ValueAlarm.ToBin(data, ref pos);
            ValueCrossing.ToBin(data, ref pos);
            if (ChannelInfo.AlarmV1 != EnumLoRaSpyAlarmType.NoAlarm && ChannelInfo.AlarmV2 != EnumLoRaSpyAlarmType.NoAlarm) {
                TempoThreshold2.ToBin(data, ref pos);
                ValueAlarm2.ToBin(data, ref pos);
                ValueCrossing2.ToBin(data, ref pos);
            }
            return data;
        }
    }

    /// <summary>
    /// 3 or 6 channels. message LongRange message type = 0x82
    /// </summary>
    public class LoRaSpyMeasure6 : IBinObject {
        /// <summary>
        /// type is 0x82
        /// </summary>
        public BinEnumByte<EnumLoRaMessageType> MessageType {
            get;
            set;
        }
        /// <summary>
        /// 1 byte with
        /// - 1er bit to read a new configuration (0 means "no  configure")
        /// - following bit = redondance
        /// - final bits = type of sensor + number of channels 
        /// </summary>
        public BinLoRaSpyRedondanceAndConfig RedondanceAndConfig {
            get;
            set;
        }
        public BinTimestamp TimeStamp {
            get;
            set;
        }
        /// <summary>
        /// 1 byte = maximum 8 alarms
        /// </summary>
        public BinLoRaSpyStatus State {
            get;
            set;
        }
        /// <summary>
        /// since 2 channels per data
        /// </summary>
        public BinList<BinLoRaMeasure6> Measures {
            get;
            set;
        }
        /// <summary>
        /// Measures starts as an empty placeholder and is then replaced as a whole by FromBin,
        /// through Read.
        /// </summary>
        public LoRaSpyMeasure6(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            RedondanceAndConfig = new BinLoRaSpyRedondanceAndConfig();
            TimeStamp = new BinTimestamp();
            State = new BinLoRaSpyStatus();
            Measures = new BinList<BinLoRaMeasure6>(0);
            Read(data);
        }

        /// <summary>
        /// Parsing always starts at offset 0, so the data array must hold just this one message.
        /// </summary>
        public void Read(byte[] data) {
            int pos = 0;
            FromBin(data, ref pos);
        }
        public byte[] GetBytes() {
            byte[] data = new byte[GetSize()];
            int pos = 0;
            ToBin(data, ref pos);
            return data;
        }

        /// <summary>
        /// Although it takes an offset, this method reads measures until the end of the whole
        /// array. The measure list is therefore unbounded, and anything stored after this message
        /// in the same buffer would be parsed as more measures.
        /// </summary>
        public void FromBin(byte[] data, ref int offset) {
            // type
            MessageType.FromBin(data, ref offset);
            // 1 octet RRRRTTTT: 
            RedondanceAndConfig.FromBin(data, ref offset);
            // timestamp in 4 octets
            TimeStamp.FromBin(data, ref offset);
            State.FromBin(data, ref offset);
            // everything is made in .NET and no older byte will be read
            // no need of MAX_LORA_PAYLOAD when reading any data, only when sending them

            List<BinLoRaMeasure6> measureslist = new List<BinLoRaMeasure6>();
            // The loop ends only when offset reaches or passes data.Length, so each measure's
            // FromBin must move offset forward. A payload with no bytes after State yields an
            // empty Measures list.
            while (offset < data.Length) {
                // 2 values of 2 octets if 2 channels 
                // + 0.5 if S1
                // + 0.5 if S2
                BinLoRaMeasure6 measure = new BinLoRaMeasure6();
                measure.FromBin(data, ref offset);
                measureslist.Add(measure);
            }
            // Measures is given a new BinList here rather than being added to, so calling FromBin
            // again replaces earlier measures instead of appending to them.
            Measures = new BinList<BinLoRaMeasure6>(measureslist);
        }

        /// <summary>
        /// The total is recomputed from the current field objects on each call, so a Measures list
        /// replaced after parsing changes the size that GetBytes allocates.
        /// </summary>
        public int GetSize()
            => MessageType.GetSize()
            + RedondanceAndConfig.GetSize()
            + TimeStamp.GetSize()
            + State.GetSize()
            + Measures.GetSize();

        /// <summary>
        /// The write order must stay the same as the read order in FromBin, or a round trip through
        /// GetBytes and the byte[] constructor would place fields at the wrong offsets.
        /// </summary>
        public void ToBin(byte[] data, ref int offset) {
            MessageType.ToBin(data, ref offset);
            RedondanceAndConfig.ToBin(data, ref offset);
            TimeStamp.ToBin(data, ref offset);
            State.ToBin(data, ref offset);
            Measures.ToBin(data, ref offset);
        }
    }

    /// <summary>
    /// 3 or 6 channels, up to 256 measures. message LongRange message type = 0x00
    /// </summary>
    public class LoRaSpyMeasure3 : IBinObject {
        /// <summary>
        /// type is 0x00
        /// </summary>
        public BinEnumByte<EnumLoRaMessageType> MessageType {
            get;
            set;
        }
        /// <summary>
        /// 1 byte with
        /// - 1er bit to read a new configuration (0 means "no  configure")
        /// - following bit = redondance
        /// - final bits = type of sensor + number of channels 
        /// </summary>
        public BinLoRaSpyRedondanceAndConfig RedondanceAndConfig {
            get;
            set;
        }
        public BinTimestamp TimeStamp {
            get;
            set;
        }
        /// <summary>
        /// 1 byte = maximum 8 alarms
        /// </summary>
        public BinLoRaSpyStatus State {
            get;
            set;
        }
        /// <summary>
        /// since 2 channels per data
        /// </summary>
        public BinList<BinLoRaMeasure3> Measures {
            get;
            set;
        }

        /// <summary>
        /// This class has the same layout as LoRaSpyMeasure6 but uses BinLoRaMeasure3 items. It
        /// parses inside Read instead of through separate FromBin, GetSize and ToBin members.
        /// </summary>
        public LoRaSpyMeasure3(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            RedondanceAndConfig = new BinLoRaSpyRedondanceAndConfig();
            TimeStamp = new BinTimestamp();
            State = new BinLoRaSpyStatus();
            Measures = new BinList<BinLoRaMeasure3>(0);
            Read(data);
        }

        public void Read(byte[] data) {
            // type
            int pos = 0;
            MessageType.FromBin(data, ref pos);
            // 1 octet RRRRTTTT
            RedondanceAndConfig.FromBin(data, ref pos);
            // timestamp
            TimeStamp.FromBin(data, ref pos);
            // 1 octet 
            State.FromBin(data, ref pos);
            // everything is made in .NET and no older byte will be read
            // no need of MAX_LORA_PAYLOAD when reading any data, only when sending them

            List<BinLoRaMeasure3> measureslist = new List<BinLoRaMeasure3>();
            // As in LoRaSpyMeasure6, every byte after State is consumed as measures, and each
            // measure's FromBin must advance pos for the loop to end.
            while (pos < data.Length) {
                // 2 values of 2 octets if 2 channels 
                // + 0.5 if S1
                // + 0.5 if S2
                BinLoRaMeasure3 measure = new BinLoRaMeasure3();
                measure.FromBin(data, ref pos);
                measureslist.Add(measure);
            }
            Measures = new BinList<BinLoRaMeasure3>(measureslist);
        }

        public byte[] GetBytes() {
            // The buffer size is the sum of the current field sizes, computed the same way as the
            // write sequence that follows, so pos ends exactly at the array's length.
            byte[] data = new byte[
                MessageType.GetSize()
                + RedondanceAndConfig.GetSize()
                + TimeStamp.GetSize()
                + State.GetSize()
                + Measures.GetSize()
                ];
            int pos = 0;
            MessageType.ToBin(data, ref pos);
            RedondanceAndConfig.ToBin(data, ref pos);
            TimeStamp.ToBin(data, ref pos);
            State.ToBin(data, ref pos);
            Measures.ToBin(data, ref pos);
            return data;
        }
    }

    /// <summary>
    /// message LongRange message type = 0xA3 
    /// </summary>
    public class LoRaSpyReadMeasureFromTo : AbstractBin {
        public BinEnumByte<EnumLoRaMessageType> MessageType {
            get;
            set;
        }
        /// <summary>
        /// nombre de canaux (50 max)
        /// </summary>
        public BinByte NbChannel {
            get;
            set;
        }
        public BinTimestamp DateFrom {
            get;
            set;
        }
        public BinTimestamp DateTo {
            get;
            set;
        }
        /// <summary>
        /// Builds an outgoing request. The type is fixed to ReadMeasureFromTo and NbChannel is
        /// fixed to 1, so callers choose only the two timestamps.
        /// </summary>
        public LoRaSpyReadMeasureFromTo(DateTime timestampFrom, DateTime timestampTo) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.ReadMeasureFromTo);
            NbChannel = new BinByte(1);
            DateFrom = new BinTimestamp(timestampFrom);
            DateTo = new BinTimestamp(timestampTo);
            // cas normal
            Register(MessageType, NbChannel, DateFrom, DateTo);
        }
        /// <summary>
        /// Both constructors register the same four fields in the same order. A parsed request and
        /// a built request therefore share one byte layout through AbstractBin.
        /// </summary>
        public LoRaSpyReadMeasureFromTo(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            NbChannel = new BinByte();
            DateFrom = new BinTimestamp();
            DateTo = new BinTimestamp();
            // cas normal
            Register(MessageType, NbChannel, DateFrom, DateTo);
            Read(data);
        }
    }
    /// <summary>
    /// Message qui informe le sonde d'eteindre un temps filed donnée 
    /// type =0xA4
    /// </summary>
    public class LoRaSpyRadioPause : AbstractBin {
        public BinEnumByte<EnumLoRaMessageType> MessageType {
            get;
            set;
        }
        public BinTimestamp Date {
            get;
            set;
        }
        /// <summary>
        /// Si free==0 alors on met l'antenne en pause au moins 1 jour sinon les minutes
        /// </summary>
        public BinByte Free {
            get;
            set;
        }
        /// <summary>
        /// Builds an outgoing pause with the type fixed to RadioPause. Free is created without a
        /// value, so it keeps BinByte's default unless a caller sets it afterwards.
        /// </summary>
        public LoRaSpyRadioPause(DateTime timestamp) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.RadioPause);
            Date = new BinTimestamp(timestamp);
            Free = new BinByte();
            Register(MessageType, Date, Free);
        }
        /// <summary>
        /// All three fields are created and registered before Read, so the inherited Read has
        /// objects to parse into.
        /// </summary>
        public LoRaSpyRadioPause(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            Date = new BinTimestamp();
            Free = new BinByte();
            Register(MessageType, Date, Free);
            Read(data);
        }
    }
    /// <summary>
    /// Abstract with common fields
    /// </summary>
    public abstract class AbstractLoRaSpySetConfigU : AbstractBin, ILoRaSpySetConfig {
        public BinEnumByte<EnumLoRaMessageType> MessageType {
            get;
            set;
        }
        public BinTimeByte MeasuringPeriod {
            get;
            set;
        }
        public BinTimeByte TransmissionPeriod {
            get;
            set;
        }
        public BinEnumByte<EnumLoRaSpyProbeType> ProbeType {
            get;
            set;
        }
        public BinLoRaSpyRedondance Redondance {
            get;
            set;
        }
        public BinEnumByte<EnumLoRaSpyConfig> Config {
            get;
            set;
        }
        public BinTimeByte OfflineModeTempoForLan {
            get;
            set;
        }
        public BinBoolean IsExploitationMode {
            get;
            set;
        }
        public BinEnumByte<EnumLoRaSpyNetworkType> NetworkType {
            get;
            set;
        }
        public BinLoRaSpyAlarmMode AlarmMode {
            get;
            set;
        }
        public BinInt16 NbMeasuresMemory {
            get;
            set;
        }
        public BinBoolean IsButtonActive {
            get;
            set;
        }
        public BinBoolean IsValueOnScreen {
            get;
            set;
        }
        /// <summary>
        /// number of the configu
        /// </summary>
        public Bin4Bits ConfigNumber {
            get;
            set;
        }
        public BinByte Adr {
            get;
            set;
        }
        public BinByte SfMax {
            get;
            set;
        }
        public BinByte Free30 {
            get;
            set;
        }
        public BinByte Free31 {
            get;
            set;
        }

        /// <summary>
        /// This and the other protected fields named by number have private setters. Derived
        /// classes can change their Value but cannot replace the objects that RegisterAll has
        /// already registered.
        /// </summary>
        protected BinByte Byte10 {
            get;
            private set;
        }
        protected BinInt16 Short13 {
            get;
            private set;
        }
        protected BinInt16 Short15 {
            get;
            private set;
        }
        protected BinInt16 Short17 {
            get;
            private set;
        }
        protected BinInt16 Short19 {
            get;
            private set;
        }
        protected BinByte Byte21 {
            get;
            private set;
        }
        protected BinByte Byte22 {
            get;
            private set;
        }
        protected BinByte Byte25 {
            get;
            private set;
        }
        protected BinByte Byte26 {
            get;
            private set;
        }

        /// <summary>
        /// ProbeType, OfflineModeTempoForLan and IsExploitationMode get starting values here before
        /// Read runs, and Read then parses into the same objects.
        /// </summary>
        public AbstractLoRaSpySetConfigU(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            MeasuringPeriod = new BinTimeByte();
            TransmissionPeriod = new BinTimeByte();
            ProbeType = new BinEnumByte<EnumLoRaSpyProbeType>(EnumLoRaSpyProbeType.NO_PROBE);
            Redondance = new BinLoRaSpyRedondance();
            Config = new BinEnumByte<EnumLoRaSpyConfig>();
            OfflineModeTempoForLan = new BinTimeByte(new TimeByte(0));
            IsExploitationMode = new BinBoolean(true);
            NetworkType = new BinEnumByte<EnumLoRaSpyNetworkType>();
            AlarmMode = new BinLoRaSpyAlarmMode();
            Byte10 = new BinByte();
            NbMeasuresMemory = new BinInt16();
            Short13 = new BinInt16();
            Short15 = new BinInt16();
            Short17 = new BinInt16();
            Short19 = new BinInt16();
            Byte21 = new BinByte();
            Byte22 = new BinByte();
            IsButtonActive = new BinBoolean();
            IsValueOnScreen = new BinBoolean();
            Byte25 = new BinByte();
            Byte26 = new BinByte();
            ConfigNumber = new Bin4Bits();
            Adr = new BinByte();
            SfMax = new BinByte();
            Free30 = new BinByte();
            Free31 = new BinByte();
            RegisterAll();
            Read(data);
        }
        /// <summary>
        /// The type is always set to SetFullConfig whatever the derived class is. Several fields
        /// are fixed rather than taken from parameters: OfflineModeTempoForLan is 0,
        /// IsExploitationMode is true, NbMeasuresMemory is 10000, and the second AlarmMode setting
        /// is Immediate. The numbered protected fields and Free30/Free31 use their parameterless
        /// constructors.
        /// </summary>
        public AbstractLoRaSpySetConfigU(TimeByte measuringPeriod, TimeByte transmissionPeriod, EnumLoRaSpyProbeType probeType,
            byte redondance, EnumLoRaSpyConfig config,
            EnumLoRaSpyNetworkType networkType, EnumLoRaSpyAlarmMode alarmMode, bool isButtonActive,
            bool isValueOnScreen, byte configNumber, byte adr, byte sfMax) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.SetFullConfig);
            MeasuringPeriod = new BinTimeByte(measuringPeriod);
            TransmissionPeriod = new BinTimeByte(transmissionPeriod);
            ProbeType = new BinEnumByte<EnumLoRaSpyProbeType>(probeType);
            Redondance = new BinLoRaSpyRedondance(redondance);
            Config = new BinEnumByte<EnumLoRaSpyConfig>(config);
            OfflineModeTempoForLan = new BinTimeByte(new TimeByte(0));
            IsExploitationMode = new BinBoolean(true);
            NetworkType = new BinEnumByte<EnumLoRaSpyNetworkType>(networkType);
            AlarmMode = new BinLoRaSpyAlarmMode(alarmMode, EnumLoRaSpyAlarmMode.Immediate);
            NbMeasuresMemory = new BinInt16(10000);
            IsButtonActive = new BinBoolean(isButtonActive);
            IsValueOnScreen = new BinBoolean(isValueOnScreen);
            ConfigNumber = new Bin4Bits(configNumber);
            Byte10 = new BinByte();
            Short13 = new BinInt16();
            Short15 = new BinInt16();
            Short17 = new BinInt16();
            Short19 = new BinInt16();
            Byte21 = new BinByte();
            Byte22 = new BinByte();
            Byte25 = new BinByte();
            Byte26 = new BinByte();
            Adr = new BinByte(adr);
            SfMax = new BinByte(sfMax);
            Free30 = new BinByte();
            Free31 = new BinByte();
            RegisterAll();
        }

        /// <summary>
        /// This list sets the field order for the inherited binary handling. It mixes public
        /// settings with the numbered protected fields, so reordering or removing an entry shifts
        /// every later field in the message.
        /// </summary>
        private void RegisterAll() {
            Register(MessageType, MeasuringPeriod, TransmissionPeriod, ProbeType,
                Redondance, Config, OfflineModeTempoForLan, IsExploitationMode,
                NetworkType, AlarmMode, Byte10, NbMeasuresMemory,
                Short13, Short15, Short17, Short19, Byte21, Byte22,
                IsButtonActive, IsValueOnScreen, Byte25, Byte26, ConfigNumber,
                Adr, SfMax, Free30, Free31);
        }

        /// <summary>
        /// Zeroes only the nine numbered protected fields and leaves all public configuration
        /// fields unchanged. It sets Value in place, so the registered objects stay the same.
        /// </summary>
        protected void ReinitSpecificFields() {
            Byte10.Value = 0;
            Short13.Value = 0;
            Short15.Value = 0;
            Short17.Value = 0;
            Short19.Value = 0;
            Byte21.Value = 0;
            Byte22.Value = 0;
            Byte25.Value = 0;
            Byte26.Value = 0;
        }
    }
}
