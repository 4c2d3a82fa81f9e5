/*
 * Encodes a decimal as a four-byte integer scaled by 1000, keeping three decimal places.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    /// <summary>
    /// decimal on 4 octet Example : 1.345m => 1345; 1345 on 4 octet
    /// </summary>
    public class BinDecimal : IBinReadableWritable
    {
        public const int Size = 4;

        private decimal value;

        public decimal Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public BinDecimal()
        {
        }

        public BinDecimal(decimal _value)
        {
            this.value = _value;
        }

        public int GetSize()
        {
            return Size;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            int tmp = 0;
            ByteUtils.readInt32R(data, ref offset, ref tmp);
            // Dividing by 1000.0 turns a stored 1345 back into 1.345. The division goes through
            // double before the conversion to decimal.
            value = Convert.ToDecimal(tmp / 1000.0);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Convert.ToInt32 rounds any fourth decimal to even, so 1.2345 becomes 1234. A value
            // beyond about ±2147483.647 throws OverflowException.
            int tmp = Convert.ToInt32(value * 1000m);
            ByteUtils.writeInt32R(data, ref offset, tmp);
        }
    }

}
