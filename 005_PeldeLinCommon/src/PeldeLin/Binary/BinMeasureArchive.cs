/*
 * Stores a dated measure as a BinDateTime followed by a scaled Int16. Precision is the number of
 * decimal places and is not part of the binary form, so after FromBin it stays 0 unless the caller
 * sets it.
 */
using System;

namespace PeldeLin.Binary
{
    public class BinMeasureArchive : IBinReadableWritable
    {
        public BinDateTime Date { get; set; }
        public byte Precision { get; set; }
        public BinInt16 Value { get; set; }

        private decimal? _mesureDecimal;
        public decimal MesureDecimal
        {
            get
            {
                if (!_mesureDecimal.HasValue)
                {
                    // Computed once and then reused: Value 2150 with Precision 2 gives 21.5. Later
                    // changes to Value or Precision do not recompute it.
                    _mesureDecimal = Convert.ToDecimal(Value.Value * Math.Pow(10, -Precision));
                }
                return _mesureDecimal.Value;
            }
        }

        public BinMeasureArchive()
        {
            Date = new BinDateTime();
            Value = new BinInt16();
        }

        public BinMeasureArchive(DateTime date, decimal value, byte precision)
        {
            Date = new BinDateTime(date);
            Precision = precision;
            decimal coef = new decimal(Math.Pow(10, precision));
            // decimal.ToInt16 drops the fraction and throws OverflowException outside the Int16
            // range; for example 21.537 at precision 2 becomes 2153.
            Int16 vi = decimal.ToInt16(decimal.Multiply(value, coef));
            Value = new BinInt16(vi);
        }

        public void FromBin(byte[] data, ref int offset)
        {
            Date = new BinDateTime();
            Date.FromBin(data, ref offset);
            Value = new BinInt16();
            Value.FromBin(data, ref offset);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            Date.ToBin(data, ref offset);
            Value.ToBin(data, ref offset);
        }

        public int GetSize()
        {
            return Date.GetSize() + Value.GetSize();
        }
    }
}
