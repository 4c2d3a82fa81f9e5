/*
 * Stores a nullable int in four bytes, using Int32.MaxValue on the wire to mean null.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinInt32Nullable : IBinReadableWritable
    {
        protected int? value;

        public int? Value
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

        public BinInt32Nullable()
        {
        }

        public BinInt32Nullable(int? _value)
        {
            this.value = _value;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            // The sentinel is the starting value, and any read that yields it becomes null.
            int tmp = Int32.MaxValue;
            ByteUtils.readInt32R(data, ref offset, ref tmp);

            // An actual value of Int32.MaxValue cannot survive a round trip: it is written
            // unchanged and read back as null.
            if (tmp == Int32.MaxValue)
                value = null;
            else
                value = tmp;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            if (value.HasValue)
            {
                ByteUtils.writeInt32R(data, ref offset, (int)value);
            }
            else
            {
                // Null is written as Int32.MaxValue, which FromBin maps back to null.
                ByteUtils.writeInt32R(data, ref offset, Int32.MaxValue);
            }
        }
		
        public int GetSize()
        {
            return 4;
        }
    }
}
