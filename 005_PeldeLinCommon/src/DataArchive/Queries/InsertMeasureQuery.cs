/*
 * Carries a measuring point id and a block of fixed-size measure records, encoded as a 4-byte id
 * followed by the records. The value constructor writes each measure with Measure_V1.WriteOne into
 * a buffer sized from Measure_V1.Size. The byte constructor separates the id from the records, and
 * GetBytes joins them again.
 */
using PeldeLin.Binary;
using PeldeLin.Common.DataArchive.Models;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Common.DataArchive.Queries
{
    public class InsertMeasureQuery : IQuery
    {
        public int MeasuringPointId { get; }
        public byte[] MeasuresBytes { get; }

        public InsertMeasureQuery(byte[] queryBytes)
        {
            int offset = 0;
            BinInt32 measuringPointIdBin = new BinInt32();
            measuringPointIdBin.FromBin(queryBytes, ref offset);
            MeasuringPointId = measuringPointIdBin.Value;

            // The remaining bytes are the records, and a well-formed query leaves a multiple of
            // Measure_V1.Size.
            MeasuresBytes = new byte[queryBytes.Length - offset];
            Array.Copy(queryBytes, offset, MeasuresBytes, 0, MeasuresBytes.Length);
        }

        public InsertMeasureQuery(int measuringPointId, IEnumerable<IMeasureDecimal> measures)
        {
            MeasuringPointId = measuringPointId;

            // measures is enumerated twice, once to count and once to write, so it must give the
            // same items both times. For example, 3 measures give 3 × 8 = 24 bytes.
            MeasuresBytes = new byte[measures.Count() * Measure_V1.Size];
            int offset = 0;
            foreach(var measure in measures)
            {
                Measure_V1.WriteOne(measure.Date, measure.Value, MeasuresBytes, ref offset);
            }
        }

        public byte[] GetBytes()
        {
            // The extra 4 bytes hold the id in front of the records.
            byte[] queryBytes = new byte[MeasuresBytes.Length + 4];
            int offset = 0;
            BinInt32 measuringPointIdBin = new BinInt32(MeasuringPointId);
            measuringPointIdBin.ToBin(queryBytes, ref offset);
            Array.Copy(MeasuresBytes, 0, queryBytes, offset, MeasuresBytes.Length);
            return queryBytes;
        }
    }
}
