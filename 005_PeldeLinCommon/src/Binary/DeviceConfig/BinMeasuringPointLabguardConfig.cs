/*
 * Holds a Labguard measuring point's configuration as binary fields: measuring period, precision,
 * high and low scale, planning and programs. It exposes them as plain values through
 * IMeasuringPointLabguardConfig. An instance is parsed from bytes, or built from an interface
 * config or from a BinLabguardProbeConfig. The last two paths go through Init, which fills in
 * defaults for missing planning and programs. Every constructor ends with RegisterAll, which hands
 * the six fields to the base class in one fixed order.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinMeasuringPointLabguardConfig : AbstractBin, IMeasuringPointLabguardConfig
    {
        /// <summary>
        /// Unlike the other fields, this one has a public setter, so callers can assign a different
        /// period object after construction.
        /// </summary>
        public BinInt32 MeasuringPeriodSecondes { get; set; }
        public BinByte Precision { get; private set; }
        public BinLbg3Float HighScale { get; private set; }
        public BinLbg3Float LowScale { get; private set; }
        public BinLbgPlanning Planning { get; private set; }
        public BinListWithByteSize<BinMeasuringPointLabguardProgram> Programs { get; private set; }

        int IMeasuringPointLabguardConfig.MeasuringPeriodSecondes => MeasuringPeriodSecondes.Value;

        byte IMeasuringPointLabguardConfig.Precision => Precision.Value;

        decimal IMeasuringPointLabguardConfig.HighScale => HighScale.DecimalValue;

        decimal IMeasuringPointLabguardConfig.LowScale => LowScale.DecimalValue;

        IEnumerable<IMeasuringPointLabguardProgram> IMeasuringPointLabguardConfig.Programs => Programs.Items;

        /// <summary>
        /// The fields are created empty and registered before Read, so the base class has them to
        /// fill from the data.
        /// </summary>
        public BinMeasuringPointLabguardConfig(byte[] data)
        {
            MeasuringPeriodSecondes = new BinInt32();
            Precision = new BinByte();
            HighScale = new BinLbg3Float();
            LowScale = new BinLbg3Float();
            Planning = new BinLbgPlanning();
            Programs = new BinListWithByteSize<BinMeasuringPointLabguardProgram>();
            RegisterAll();
            Read(data);
        }

        /// <summary>
        /// With isU set, precision and both scales are copied from c; without it, precision is
        /// forced to 2 and both scales are passed as null. When c is null, the period defaults to
        /// 300 seconds and precision to 2, and the scales are 100 and 0 with isU or null without
        /// it. The given planning is used on every path, and Init replaces it if it is null.
        /// </summary>
        public BinMeasuringPointLabguardConfig(IMeasuringPointLabguardConfig c, bool isU, BinLbgPlanning planning)
        {
            var hardHighScale = 100;
            if (c != null)
            {
                if (isU)
                {
                    Init(c.MeasuringPeriodSecondes, c.Precision, c.HighScale, c.LowScale, planning, c.Programs);
                }
                else
                {
                    decimal? highScale = null;
                    decimal? lowScale = null;
                    Init(c.MeasuringPeriodSecondes, (byte)2, highScale, lowScale, planning, c.Programs);
                }
            }
            else
            {
                if (isU)
                {
                    Init(300, (byte)2, (decimal?)hardHighScale, (decimal?)0, planning, null);
                }
                else
                {
                    Init(300, (byte)2, null, null, planning, null);
                }
            }
            RegisterAll();
        }

        /// <summary>
        /// The first program's FrequencyRead becomes the measuring period, Digit becomes the
        /// precision, and the analog high and low values become the scales. A null probe config, or
        /// one with a null or empty program list, falls back to 300 seconds and precision 2 with
        /// null scales. That fallback passes null programs, so Init gives it its single default
        /// program.
        /// </summary>
        public BinMeasuringPointLabguardConfig(BinLabguardProbeConfig binLabguardConfig)
        {
            if (binLabguardConfig == null)
            {
                Init(300, (byte)2, null, null,null,null);
            }
            else
            {
                if (binLabguardConfig.Programs == null || binLabguardConfig.Programs.Items.Count == 0)
                {
                    Init(300, (byte)2, null, null, binLabguardConfig.Planning, null);
                }
                else
                {
                    Init(binLabguardConfig.Programs.Items.First().FrequencyRead.Value, binLabguardConfig.Digit.Value, binLabguardConfig.AnalogHighValue.DecimalValue, binLabguardConfig.AnalogLowValue.DecimalValue, binLabguardConfig.Planning, binLabguardConfig.Programs.Items);
                }
            }
            RegisterAll();
        }

        private void Init(int frequencyRead, byte precision, decimal? highScale, decimal? lowScale, BinLbgPlanning planning, IEnumerable<IMeasuringPointLabguardProgram> programs)
        {
            MeasuringPeriodSecondes = new BinInt32(frequencyRead);
            Precision = new BinByte(precision);
            HighScale = new BinLbg3Float(highScale);
            LowScale = new BinLbg3Float(lowScale);
            if (planning == null)
            {
                planning = new BinLbgPlanning();
            }
            Planning = planning;
            // A null programs sequence yields a list holding exactly one program built from null,
            // whereas a non-null but empty sequence yields an empty list.
            if (programs == null)
            {
                IMeasuringPointLabguardProgram program = null;
                Programs = new BinListWithByteSize<BinMeasuringPointLabguardProgram>(new List<BinMeasuringPointLabguardProgram>() { new BinMeasuringPointLabguardProgram(program) });
            }
            else
            {
                Programs = new BinListWithByteSize<BinMeasuringPointLabguardProgram>();
                foreach (var p in programs)
                {
                    Programs.TryAddItem(new BinMeasuringPointLabguardProgram(p));
                }
            }
        }

        private void RegisterAll()
        {
            Register(MeasuringPeriodSecondes,Precision,HighScale,LowScale,Planning,Programs);
        }
        
    }
}
