/*
 * Describes one Labguard measuring-point alarm program as binary fields registered with
 * AbstractBin. The fields are an index, an alarm switch, and, for the high and the low side, a
 * plain threshold, a threshold with tempo and a tempo in seconds. A program is built empty, from
 * bytes via Read, from an IMeasuringPointLabguardProgram, or from a BinLbgProgram whose delays in
 * measures are turned into seconds. A null source in the last two cases gives fixed defaults. The
 * explicit interface members unwrap the fields into plain byte, bool, int and decimal values.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointLabguardProgram : AbstractBin, IMeasuringPointLabguardProgram
    {
        public BinByte Index { get; set; }
        public BinBoolean IsAlarmActive { get; set; }
        public BinLbg3Float HighThreshold { get; set; }
        public BinInt32 HighTempoSecondes { get; set; }
        public BinLbg3Float HighThresholdWithTempo { get; set; }

        public BinLbg3Float LowThreshold { get; set; }
        public BinInt32 LowTempoSecondes { get; set; }
        public BinLbg3Float LowThresholdWithTempo { get; set; }

        /// <summary>
        /// These explicit implementations hide the Bin wrappers from interface callers, and the
        /// float fields are exposed through DecimalValue.
        /// </summary>
        byte IMeasuringPointLabguardProgram.Index { get { return Index.Value; } }
        bool IMeasuringPointLabguardProgram.IsAlarmActive { get { return IsAlarmActive.Value; } }

        int IMeasuringPointLabguardProgram.HighTempoSecondes { get { return HighTempoSecondes.Value; } }
        decimal IMeasuringPointLabguardProgram.HighThresholdWithTempo { get { return HighThresholdWithTempo.DecimalValue; } }
        decimal IMeasuringPointLabguardProgram.HighThreshold { get { return HighThreshold.DecimalValue; } }

        int IMeasuringPointLabguardProgram.LowTempoSecondes { get { return LowTempoSecondes.Value; } }
        decimal IMeasuringPointLabguardProgram.LowThresholdWithTempo { get { return LowThresholdWithTempo.DecimalValue; } }
        decimal IMeasuringPointLabguardProgram.LowThreshold { get { return LowThreshold.DecimalValue; } }

        public BinMeasuringPointLabguardProgram()
        {
            Index = new BinByte();
            IsAlarmActive = new BinBoolean();
            HighThreshold = new BinLbg3Float();
            HighTempoSecondes = new BinInt32();
            HighThresholdWithTempo = new BinLbg3Float();
            LowThreshold = new BinLbg3Float();
            LowTempoSecondes = new BinInt32();
            LowThresholdWithTempo = new BinLbg3Float();

            RegisterAll();
        }

        /// <summary>
        /// The fields are created and registered before Read(data), in the same order that the
        /// other constructors register.
        /// </summary>
        public BinMeasuringPointLabguardProgram(byte[] data)
        {
            Index = new BinByte();
            IsAlarmActive = new BinBoolean();
            HighThreshold = new BinLbg3Float();
            HighTempoSecondes = new BinInt32();
            HighThresholdWithTempo = new BinLbg3Float();
            LowThreshold = new BinLbg3Float();
            LowTempoSecondes = new BinInt32();
            LowThresholdWithTempo = new BinLbg3Float();

            RegisterAll();
            Read(data);
        }

        public BinMeasuringPointLabguardProgram(IMeasuringPointLabguardProgram p)
        {
            // A null source yields defaults: index 0, alarm off, 900-second tempos, high
            // thresholds of 100 and low thresholds of -100.
            if (p == null)
                Init(0, false, 900, 100M, 100M, 900, -100M, -100M);
            else
                Init(p.Index, p.IsAlarmActive, p.HighTempoSecondes, p.HighThresholdWithTempo, p.HighThreshold, p.LowTempoSecondes, p.LowThresholdWithTempo, p.LowThreshold);
            
            RegisterAll();
        }

        public BinMeasuringPointLabguardProgram(byte num, BinLbgProgram binLabguardProgram, int frequencyRead)
        {
            // A null program gives the same defaults as the constructor above. Otherwise, delays
            // counted in measures become seconds by multiplying by frequencyRead; for example, 3
            // measures with frequencyRead 300 give a tempo of 900.
            if (binLabguardProgram == null)
                Init(0, false, 900, 100M, 100M, 900, -100M, -100M);
            else
                Init(num, binLabguardProgram.AlarmEnable, binLabguardProgram.HighDelayNbMeasures * frequencyRead,
                    binLabguardProgram.HighThresholdWithTempo.DecimalValue, binLabguardProgram.HighThreshold.DecimalValue,
                    binLabguardProgram.LowDelayNbMeasures * frequencyRead,
                    binLabguardProgram.LowThresholdWithTempo.DecimalValue, binLabguardProgram.LowThreshold.DecimalValue);

            RegisterAll();
        }

        /// <summary>
        /// For each side the argument order is tempo, then threshold with tempo, then plain
        /// threshold, which differs from the property declaration order; both callers follow it.
        /// </summary>
        private void Init(byte num, bool alarmEnable,
           int highTempoSecondes, decimal highThresholdWithTempo, decimal highThreshold,
           int lowTempoSecondes, decimal lowThresholdWithTempo, decimal lowThresholdFloat)
        {
            Index = new BinByte(num);
            IsAlarmActive = new BinBoolean(alarmEnable);
            HighThreshold = new BinLbg3Float(highThreshold);
            HighTempoSecondes = new BinInt32(highTempoSecondes);
            HighThresholdWithTempo = new BinLbg3Float(highThresholdWithTempo);

            LowThreshold = new BinLbg3Float(lowThresholdFloat);
            LowTempoSecondes = new BinInt32(lowTempoSecondes);
            LowThresholdWithTempo = new BinLbg3Float(lowThresholdWithTempo);
        }

        private void RegisterAll()
        {
            // Fields are registered as Index and IsAlarmActive, then the high side and then the
            // low side, each as tempo, threshold with tempo and threshold. This is not the order
            // in which the properties are declared, and every constructor uses this one order.
            Register(Index, IsAlarmActive, HighTempoSecondes, HighThresholdWithTempo, HighThreshold, LowTempoSecondes, LowThresholdWithTempo, LowThreshold);
        }
    }
}
