using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinInt32 : IBinReadableWritable
    {
        public const int Size = 4;

        protected Int32 value;

        public Int32 Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public BinInt32() { }

        public BinInt32(Int32 _value) { this.value = _value; }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readInt32R(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeInt32R(data, ref offset, value);
        }

        public int GetSize()
        {
            return Size;
        }

        public static implicit operator Int32(BinInt32 v) => v.Value;
    }
}
