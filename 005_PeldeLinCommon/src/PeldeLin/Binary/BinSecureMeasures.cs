/*
 * One dated row of decimal measures: a BinDateTime, a one-byte count, then that many BinDecimal
 * values. FromBin relies on the count byte to know how many values follow, while ToBin and GetSize
 * walk the Measures list, so NbMeasures must equal Measures.Count for a written row to read back.
 */
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Binary
{
    public class BinSecureMeasures : IBinReadableWritable
    {
        public BinDateTime Date { get; set; }
        public BinByte NbMeasures { get; set; }
        public List<BinDecimal> Measures { get; set; }

        /// <summary>
        /// Leaves every field null until FromBin fills them.
        /// </summary>
        public BinSecureMeasures()
        {
        }

        /// <summary>
        /// Leaves Measures null; the caller must assign the list before ToBin or GetSize.
        /// </summary>
        public BinSecureMeasures(DateTime date, byte NbMeasures)
        {
            Date = new BinDateTime(date);
            this.NbMeasures = new BinByte(NbMeasures);
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Date = new BinDateTime();
            Date.FromBin(data, ref offset);
            NbMeasures = new BinByte();
            NbMeasures.FromBin(data, ref offset);
            Measures = new List<BinDecimal>();
            for (int i = 0; i < NbMeasures.Value; i++)
            {
                var measure = new BinDecimal();
                measure.FromBin(data, ref offset);
                Measures.Add(measure);
            }
        }

        public void ToBin(byte[] data, ref int offset)
        {
            Date.ToBin(data, ref offset);
            NbMeasures.ToBin(data, ref offset);

            foreach (var measure in Measures)
            {
                measure.ToBin(data, ref offset);
            }
        }

        public int GetSize()
        {
            int measureArray = 0;
            foreach (var measure in Measures)
            {
                measureArray += measure.GetSize();
            }

            return Date.GetSize() + NbMeasures.GetSize() + measureArray;
        }
    }
}
