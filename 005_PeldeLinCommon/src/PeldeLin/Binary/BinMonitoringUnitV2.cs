/*
 * Serializes a monitoring unit as id, name, a one-byte count and that many measuring points, each
 * carrying its own measures, events and thresholds. FromBin rebuilds everything from the buffer,
 * and ToBin writes the stored count and every listed point. GetSize sums the nested sizes.
 */
using System.Collections.Generic;

using PeldeLin.Common.Interfaces;

namespace PeldeLin.Binary
{
    public class BinMonitoringUnitV2 : IBinReadableWritable
    {
        public BinInt32 Id { get; set; }
        public BinString255 Name { get; set; }
        public BinByte NbMeasuringPoints { get; set; }
        public List<BinMeasuringPointV2> MeasuringPoints { get; set; }


        /// <summary>
        /// Parts stay null until FromBin runs.
        /// </summary>
        public BinMonitoringUnitV2()
        {
        }

        public BinMonitoringUnitV2(int id, string name)
        {
            Id = new BinInt32(id);
            Name = new BinString255(name);
            NbMeasuringPoints = new BinByte();
            MeasuringPoints = new List<BinMeasuringPointV2>();
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Id = new BinInt32();
            Id.FromBin(data, ref offset);
            Name = new BinString255();
            Name.FromBin(data, ref offset);
            NbMeasuringPoints = new BinByte();
            // A one-byte count limits a unit to 255 points in this format.
            NbMeasuringPoints.FromBin(data, ref offset);
            MeasuringPoints = new List<BinMeasuringPointV2>();
            for (int i=0; i < NbMeasuringPoints.Value; i++)
            {
                var m = new BinMeasuringPointV2();
                m.FromBin(data, ref offset);
                MeasuringPoints.Add(m);
            }
        }

        public void ToBin(byte[] data, ref int offset)
        {
            Id.ToBin(data, ref offset);
            Name.ToBin(data, ref offset);
            // NbMeasuringPoints is written as stored and must equal MeasuringPoints.Count for the
            // output to read back.
            NbMeasuringPoints.ToBin(data, ref offset);
            foreach (var m in MeasuringPoints)
            {
                m.ToBin(data, ref offset);
            }
        }

        public int GetSize()
        {
            var size = Id.GetSize() + Name.GetSize() + NbMeasuringPoints.GetSize();
            foreach (var m in MeasuringPoints)
            {
                size += m.GetSize();
            }
            return size;
        }
    }
}
