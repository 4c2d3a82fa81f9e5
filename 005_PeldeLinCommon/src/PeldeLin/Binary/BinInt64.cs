/*
 * Wraps a 64-bit signed integer as an 8-byte binary field, read and written at a shared offset
 * passed by reference.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinInt64 : IBinReadableWritable
    {
        /// <summary>
        /// Protected so that a derived class can set the raw value directly.
        /// </summary>
        protected Int64 value;

        public Int64 Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public BinInt64() { }

        public BinInt64(Int64 _val) { value = _val; }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readInt64R(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeInt64R(data, ref offset, value);
        }

        public int GetSize()
        {
            return 8;
        }
    }
}
