/*
 * Wraps an unsigned 32-bit integer as a field of fixed size 4 bytes, read and written at a shared
 * offset passed by reference.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinUInt32 : IBinReadableWritable
    {
        public const int Size = 4;

        /// <summary>
        /// Protected so that BinTimestamp can store its converted timestamp directly.
        /// </summary>
        protected UInt32 value;

        public UInt32 Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public BinUInt32() { }

        public BinUInt32(UInt32 _value) { this.value = _value; }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readUInt32R(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeUInt32R(data, ref offset, value);
        }

        public int GetSize()
        {
            return Size;
        }

        public static implicit operator UInt32(BinUInt32 v) => v.Value;
    }
}
