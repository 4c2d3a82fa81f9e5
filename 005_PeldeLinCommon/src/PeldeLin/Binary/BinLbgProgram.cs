/*
 * Models a probe measuring program as a chain of binary parts registered with AbstractBin in a
 * fixed order. Some parts are exposed through IMeasuringPointLabguardProgram as plain values, with
 * the two alarm delays turned into seconds. BinLbgProgram starts with an Index byte, while
 * BinLbgProgramOld holds the same thirteen parts in the same order without it. A BinLbgProgramOld
 * can be converted into a BinLbgProgram under a chosen index. Every constructor creates all parts
 * before registering them, and only the payload constructors fill values by reading.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Binary
{
    public class BinLbgProgram : AbstractBin, IMeasuringPointLabguardProgram
    {
        /// <summary>
        /// Assigning a new object to this or any other part property after construction does not
        /// change the array already given to Register.
        /// </summary>
        public BinByte Index { get; set; }

        public BinBoolean AlarmEnable { get; set; }

        public BinEnumByte<CyclePhase> CyclePhase { get; set; }

        public BinLbg3Float CycleThldStart { get; set; }

        public BinUInt16 CycleTimeLimit { get; set; }

        /// <summary>
        /// Multiplier of each delay count in HighTempoSecondes and LowTempoSecondes; Default sets
        /// it to 300.
        /// </summary>
        public BinUInt16 FrequencyRead { get; set; }

        public BinByte FrequencySave { get; set; }

        public BinLbg3Float HighThreshold { get; set; }

        public BinByte HighDelayNbMeasures { get; set; }

        public BinLbg3Float HighThresholdWithTempo { get; set; }

        public BinLbg3Float LowThreshold { get; set; }

        public BinByte LowDelayNbMeasures { get; set; }

        public BinLbg3Float LowThresholdWithTempo { get; set; }

        public BinLbg3Float SetValue { get; set; }

        /// <summary>
        /// The explicit interface members return the raw value or the DecimalValue of a part, while
        /// the public properties of the same names keep the wrapper objects.
        /// </summary>
        byte IMeasuringPointLabguardProgram.Index
        {
            get { return Index.Value; }
        }
        
        public bool IsAlarmActive
        {
            get { return AlarmEnable.Value; }
        }
        
        public int HighTempoSecondes
        {
            // Not stored, but derived from two stored parts on each get; a byte times a ushort
            // always fits in int, and Default gives 9 * 300 = 2700.
            get { return HighDelayNbMeasures.Value * FrequencyRead.Value; }
        }

        decimal IMeasuringPointLabguardProgram.HighThresholdWithTempo
        {
            get { return HighThresholdWithTempo.DecimalValue; }
        }

        decimal IMeasuringPointLabguardProgram.HighThreshold
        {
            get { return HighThreshold.DecimalValue; }
        }

        public int LowTempoSecondes
        {
            // Same rule as the high delay; Default also gives 9 * 300 = 2700.
            get { return LowDelayNbMeasures.Value * FrequencyRead.Value; }
        }

        decimal IMeasuringPointLabguardProgram.LowThresholdWithTempo
        {
            get { return LowThresholdWithTempo.DecimalValue; }
        }

        decimal IMeasuringPointLabguardProgram.LowThreshold
        {
            get { return LowThreshold.DecimalValue; }
        }

        public static BinLbgProgram Default
        {
            // Builds a new object on each get, so changing one returned program leaves other
            // callers' defaults unchanged. Values: index 0, alarm on, no cycle phase, cycle
            // threshold 0, time limit 0, read 300, save 3, high 100 with delay 9, delayed high
            // 100, low -100 with delay 9, delayed low -100, set value 0.
            get { return new BinLbgProgram(0, true, Labguard3Driver.Lg3CommunicationObjects.CustomTypes.CyclePhase.NONE, 0.0f, 0, 300, 3, 100.0f, 9, 100.0f, -100.0f, 9, -100.0f, 0.0f); }
        }

        public BinLbgProgram()
        {
            Index = new BinByte();
            AlarmEnable = new BinBoolean();
            CyclePhase = new BinEnumByte<CyclePhase>();
            CycleThldStart = new BinLbg3Float();
            CycleTimeLimit = new BinUInt16();
            FrequencyRead = new BinUInt16();
            FrequencySave = new BinByte();
            HighThreshold = new BinLbg3Float();
            HighDelayNbMeasures = new BinByte();
            HighThresholdWithTempo = new BinLbg3Float();
            LowThreshold = new BinLbg3Float();
            LowDelayNbMeasures = new BinByte();
            LowThresholdWithTempo = new BinLbg3Float();
            SetValue = new BinLbg3Float();

            RegisterAll();
        }

        public BinLbgProgram(byte[] payload)
        {
            Index = new BinByte();
            AlarmEnable = new BinBoolean();
            CyclePhase = new BinEnumByte<CyclePhase>();
            CycleThldStart = new BinLbg3Float();
            CycleTimeLimit = new BinUInt16();
            FrequencyRead = new BinUInt16();
            FrequencySave = new BinByte();
            HighThreshold = new BinLbg3Float();
            HighDelayNbMeasures = new BinByte();
            HighThresholdWithTempo = new BinLbg3Float();
            LowThreshold = new BinLbg3Float();
            LowDelayNbMeasures = new BinByte();
            LowThresholdWithTempo = new BinLbg3Float();
            SetValue = new BinLbg3Float();

            RegisterAll();
            // Register comes first so that Read fills the parts just registered from the payload.
            Read(payload);
        }

        /// <summary>
        /// Parameters follow the registration order, with num becoming Index.
        /// </summary>
        public BinLbgProgram(byte num, bool alarmEnable, CyclePhase cyclePhase, float cycleThldStartFloat, ushort cycleTimeLimit,
            ushort frequencyRead, byte frequencySave, float highThresholdFloat, byte highDelayNbMeasures,
            float highThresholdWithTempoFloat, float lowThresholdFloat, byte lowDelayNbMeasures, float lowThresholdWithTempoFloat,
            float setValuefloat)
        {
            // Init must run before RegisterAll, because the array built for Register holds the
            // references present when it is built, so registering earlier would pass nulls.
            Init(num, alarmEnable, cyclePhase, cycleThldStartFloat, cycleTimeLimit, frequencyRead, frequencySave, highThresholdFloat,
                highDelayNbMeasures, highThresholdWithTempoFloat, lowThresholdFloat, lowDelayNbMeasures, lowThresholdWithTempoFloat, setValuefloat);
            RegisterAll();
        }

        public BinLbgProgram(byte num, ProbeProgram p)
        {
            // ProbeProgram's HighDelay and HighThresholdDelayedFloat map to HighDelayNbMeasures
            // and HighThresholdWithTempo, and the low pair maps the same way.
            Init(num, p.AlarmEnable, p.CyclePhase, p.CycleThldStartFloat, p.CycleTimeLimit, p.FrequencyRead, p.FrequencySave, p.HighThresholdFloat,
                p.HighDelay, p.HighThresholdDelayedFloat, p.LowThresholdFloat, p.LowDelay, p.LowThresholdDelayedFloat, p.SetValueFloat);
            RegisterAll();
        }

        public BinLbgProgram(byte num, BinLbgProgramOld oldProgram)
        {
            // Converts an older-format program by reading each part's value. Integers and booleans
            // go through the wrapper types' explicit conversions and floats through FloatValue.
            // The old format has no index, so it comes from num.
            Init(num, (bool)oldProgram.AlarmEnable, oldProgram.CyclePhase.Value, oldProgram.CycleThldStart.FloatValue, (ushort)oldProgram.CycleTimeLimit,
                (ushort)oldProgram.FrequencyRead, (byte)oldProgram.FrequencySave, oldProgram.HighThreshold.FloatValue, (byte)oldProgram.HighDelayNbMeasures,
                oldProgram.HighThresholdWithTempo.FloatValue, oldProgram.LowThreshold.FloatValue, (byte)oldProgram.LowDelayNbMeasures,
                oldProgram.LowThresholdWithTempo.FloatValue, oldProgram.SetValue.FloatValue);
            RegisterAll();
        }

        /// <summary>
        /// Creates fresh wrapper objects for every part, replacing any set earlier.
        /// </summary>
        private void Init(byte num, bool alarmEnable, CyclePhase cyclePhase, float cycleThldStartFloat, ushort cycleTimeLimit,
            ushort frequencyRead, byte frequencySave, float highThresholdFloat, byte highDelay,
            float highThresholdWithTempoFloat, float lowThresholdFloat, byte lowDelay, float lowThresholdWithTempoFloat,
            float setValuefloat)
        {
            Index = new BinByte(num);
            AlarmEnable = new BinBoolean(alarmEnable);
            CyclePhase = new BinEnumByte<CyclePhase>(cyclePhase);
            CycleThldStart = new BinLbg3Float(cycleThldStartFloat);
            CycleTimeLimit = new BinUInt16(cycleTimeLimit);
            FrequencyRead = new BinUInt16(frequencyRead);
            FrequencySave = new BinByte(frequencySave);
            HighThreshold = new BinLbg3Float(highThresholdFloat);
            HighDelayNbMeasures = new BinByte(highDelay);
            HighThresholdWithTempo = new BinLbg3Float(highThresholdWithTempoFloat);
            LowThreshold = new BinLbg3Float(lowThresholdFloat);
            LowDelayNbMeasures = new BinByte(lowDelay);
            LowThresholdWithTempo = new BinLbg3Float(lowThresholdWithTempoFloat);
            SetValue = new BinLbg3Float(setValuefloat);
        }
        
        private void RegisterAll()
        {
            // Registration order is Index followed by BinLbgProgramOld's thirteen parts in the
            // same order.
            Register(new IBinReadableWritable[] { Index, AlarmEnable, CyclePhase, CycleThldStart, CycleTimeLimit, FrequencyRead,
                FrequencySave, HighThreshold, HighDelayNbMeasures, HighThresholdWithTempo, LowThreshold,
                LowDelayNbMeasures, LowThresholdWithTempo, SetValue });
        }

    }

    /// <summary>
    /// Older layout without Index; the BinLbgProgram(byte, BinLbgProgramOld) constructor converts
    /// it and takes the index separately.
    /// </summary>
    public class BinLbgProgramOld : AbstractBin
    {
        public BinBoolean AlarmEnable { get; set; }

        public BinEnumByte<CyclePhase> CyclePhase { get; set; }

        public BinLbg3Float CycleThldStart { get; set; }

        public BinUInt16 CycleTimeLimit { get; set; }

        public BinUInt16 FrequencyRead { get; set; }

        public BinByte FrequencySave { get; set; }

        public BinLbg3Float HighThreshold { get; set; }

        public BinByte HighDelayNbMeasures { get; set; }

        public BinLbg3Float HighThresholdWithTempo { get; set; }

        public BinLbg3Float LowThreshold { get; set; }

        public BinByte LowDelayNbMeasures { get; set; }

        public BinLbg3Float LowThresholdWithTempo { get; set; }

        public BinLbg3Float SetValue { get; set; }

        /// <summary>
        /// This is a static field, so one instance is shared, and changes made to its parts are
        /// seen by every later use. BinLbgProgram.Default builds a new object each time instead.
        /// Values match BinLbgProgram.Default apart from the missing index.
        /// </summary>
        public static BinLbgProgramOld Default = new BinLbgProgramOld(true, Labguard3Driver.Lg3CommunicationObjects.CustomTypes.CyclePhase.NONE, 0.0f, 0, 300, 3, 100.0f, 9, 100.0f, -100.0f, 9, -100.0f, 0.0f);

        public BinLbgProgramOld()
        {
            AlarmEnable = new BinBoolean();
            CyclePhase = new BinEnumByte<CyclePhase>();
            CycleThldStart = new BinLbg3Float();
            CycleTimeLimit = new BinUInt16();
            FrequencyRead = new BinUInt16();
            FrequencySave = new BinByte();
            HighThreshold = new BinLbg3Float();
            HighDelayNbMeasures = new BinByte();
            HighThresholdWithTempo = new BinLbg3Float();
            LowThreshold = new BinLbg3Float();
            LowDelayNbMeasures = new BinByte();
            LowThresholdWithTempo = new BinLbg3Float();
            SetValue = new BinLbg3Float();

            RegisterAll();
        }

        public BinLbgProgramOld(byte[] payload)
        {
            AlarmEnable = new BinBoolean();
            CyclePhase = new BinEnumByte<CyclePhase>();
            CycleThldStart = new BinLbg3Float();
            CycleTimeLimit = new BinUInt16();
            FrequencyRead = new BinUInt16();
            FrequencySave = new BinByte();
            HighThreshold = new BinLbg3Float();
            HighDelayNbMeasures = new BinByte();
            HighThresholdWithTempo = new BinLbg3Float();
            LowThreshold = new BinLbg3Float();
            LowDelayNbMeasures = new BinByte();
            LowThresholdWithTempo = new BinLbg3Float();
            SetValue = new BinLbg3Float();

            RegisterAll();
            // Parts are registered before the payload is read, as in BinLbgProgram.
            Read(payload);
        }

        public BinLbgProgramOld(bool alarmEnable, CyclePhase cyclePhase, float cycleThldStartFloat, ushort cycleTimeLimit,
            ushort frequencyRead, byte frequencySave, float highThresholdFloat, byte highDelayNbMeasures,
            float highThresholdWithTempoFloat, float lowThresholdFloat, byte lowDelayNbMeasures, float lowThresholdWithTempoFloat,
            float setValuefloat)
        {
            Init(alarmEnable, cyclePhase, cycleThldStartFloat, cycleTimeLimit, frequencyRead, frequencySave, highThresholdFloat,
                highDelayNbMeasures, highThresholdWithTempoFloat, lowThresholdFloat, lowDelayNbMeasures, lowThresholdWithTempoFloat, setValuefloat);
            RegisterAll();
        }

        public BinLbgProgramOld(ProbeProgram p)
        {
            // Same ProbeProgram mapping as the BinLbgProgram constructor, without an index.
            Init(p.AlarmEnable, p.CyclePhase, p.CycleThldStartFloat, p.CycleTimeLimit, p.FrequencyRead, p.FrequencySave, p.HighThresholdFloat,
                p.HighDelay, p.HighThresholdDelayedFloat, p.LowThresholdFloat, p.LowDelay, p.LowThresholdDelayedFloat, p.SetValueFloat);
            RegisterAll();
        }

        /// <summary>
        /// Like BinLbgProgram.Init, this must run before RegisterAll.
        /// </summary>
        private void Init(bool alarmEnable, CyclePhase cyclePhase, float cycleThldStartFloat, ushort cycleTimeLimit,
            ushort frequencyRead, byte frequencySave, float highThresholdFloat, byte highDelay,
            float highThresholdWithTempoFloat, float lowThresholdFloat, byte lowDelay, float lowThresholdWithTempoFloat,
            float setValuefloat)
        {
            AlarmEnable = new BinBoolean(alarmEnable);
            CyclePhase = new BinEnumByte<CyclePhase>(cyclePhase);
            CycleThldStart = new BinLbg3Float(cycleThldStartFloat);
            CycleTimeLimit = new BinUInt16(cycleTimeLimit);
            FrequencyRead = new BinUInt16(frequencyRead);
            FrequencySave = new BinByte(frequencySave);
            HighThreshold = new BinLbg3Float(highThresholdFloat);
            HighDelayNbMeasures = new BinByte(highDelay);
            HighThresholdWithTempo = new BinLbg3Float(highThresholdWithTempoFloat);
            LowThreshold = new BinLbg3Float(lowThresholdFloat);
            LowDelayNbMeasures = new BinByte(lowDelay);
            LowThresholdWithTempo = new BinLbg3Float(lowThresholdWithTempoFloat);
            SetValue = new BinLbg3Float(setValuefloat);
        }

        private void RegisterAll()
        {
            Register(new IBinReadableWritable[] { AlarmEnable, CyclePhase, CycleThldStart, CycleTimeLimit, FrequencyRead,
                FrequencySave, HighThreshold, HighDelayNbMeasures, HighThresholdWithTempo, LowThreshold,
                LowDelayNbMeasures, LowThresholdWithTempo, SetValue });
        }
    }
}
