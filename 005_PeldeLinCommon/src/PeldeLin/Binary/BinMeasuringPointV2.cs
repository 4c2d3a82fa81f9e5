/*
 * Serializes a measuring point as header fields followed by three counted lists: measures, events
 * and thresholds. FromBin reads exactly the count given before each list and hands the header's
 * precision to every measure. ToBin writes the stored counts and then every list item. GetSize
 * adds up the parts the same way.
 */
using System;
using System.Collections.Generic;

using PeldeLin.Common.Interfaces;

namespace PeldeLin.Binary
{
    public class BinMeasuringPointV2 : IBinReadableWritable
    {
        public BinInt32 Id { get; set; }
        public BinString255 Name { get; set; }
        public BinString255 Unit { get; set; }
        public BinByte Type { get; set; }
        public BinByte Precision { get; set; }
        public BinInt32 NbMeasures { get; set; }
        public List<BinMeasureArchive> Measures { get; set; }
        public BinInt16 NbEvents { get; set; }
        public List<BinEventArchive> Events { get; set; }
        public BinInt16 NbThresholds { get; set; }
        public List<BinThreshold> Thresholds { get; set; }


        /// <summary>
        /// Leaves every part null; FromBin fills them, and calling ToBin or GetSize before that
        /// throws NullReferenceException.
        /// </summary>
        public BinMeasuringPointV2()
        {
        }

        /// <summary>
        /// Counts start at their wrappers' defaults and the lists start empty.
        /// </summary>
        public BinMeasuringPointV2(int id, string name, string unit, byte type, byte precision)
        {
            Id = new BinInt32(id);
            Name = new BinString255(name);
            Unit = new BinString255(unit);
            Type = new BinByte(type);
            Precision = new BinByte(precision);
            NbMeasures = new BinInt32();
            Measures = new List<BinMeasureArchive>();
            NbEvents = new BinInt16();
            Events = new List<BinEventArchive>();
            NbThresholds = new BinInt16();
            Thresholds = new List<BinThreshold>();
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Id = new BinInt32();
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
            // A count of zero or below reads no measures.
            for (int i = 0; i < NbMeasures.Value; i++)
            {
                var m = new BinMeasureArchive();
                // Precision is set before the measure reads itself, so this point's header value
                // is in place when the measure's bytes are parsed.
                m.Precision = (byte)Precision;
                m.FromBin(data, ref offset);
                Measures.Add(m);
            }

            NbEvents = new BinInt16();
            NbEvents.FromBin(data, ref offset);
            Events = new List<BinEventArchive>();
            for (int i = 0; i < NbEvents.Value; i++)
            {
                var e = new BinEventArchive();
                e.FromBin(data, ref offset);
                Events.Add(e);
            }

            NbThresholds = new BinInt16();
            NbThresholds.FromBin(data, ref offset);
            Thresholds = new List<BinThreshold>();
            for (int i = 0; i < NbThresholds.Value; i++)
            {
                var t = new BinThreshold();
                t.FromBin(data, ref offset);
                Thresholds.Add(t);
            }
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Writes in the same order FromBin reads.
            Id.ToBin(data, ref offset);
            Name.ToBin(data, ref offset);
            Unit.ToBin(data, ref offset);
            Type.ToBin(data, ref offset);
            Precision.ToBin(data, ref offset);
            // The stored count is written rather than Measures.Count, so whoever adds items must
            // keep the two equal for the output to read back; the same holds for events and
            // thresholds.
            NbMeasures.ToBin(data, ref offset);
            foreach (var m in Measures)
            {
                m.ToBin(data, ref offset);
            }
            NbEvents.ToBin(data, ref offset);
            foreach (var e in Events)
            {
                e.ToBin(data, ref offset);
            }
            NbThresholds.ToBin(data, ref offset);
            foreach (var t in Thresholds)
            {
                t.ToBin(data, ref offset);
            }
        }

        public int GetSize()
        {
            // Adds the fixed parts and the three counts first, then each list item's own size; a
            // point with no items is just the eight header parts.
            var size = Id.GetSize() + Name.GetSize() + Unit.GetSize() + Type.GetSize() + Precision.GetSize()
                + NbMeasures.GetSize() + NbEvents.GetSize() + NbThresholds.GetSize();
            foreach (var m in Measures)
            {
                size += m.GetSize();
            }
            foreach (var e in Events)
            {
                size += e.GetSize();
            }
            foreach (var t in Thresholds)
            {
                size += t.GetSize();
            }
            return size;
        }
    }
}
