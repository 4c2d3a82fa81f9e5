/*
 * Wraps a 16-bit signed integer as a binary field of fixed size 2. FromBin and ToBin read or write
 * it at a caller-held offset passed by reference, so consecutive fields follow one another.
 */
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinInt16 : IBinReadableWritable
    {
        public const int Size = 2;

        private short value;

        public short Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public BinInt16() { }

        public BinInt16(short _value) { this.value = _value; }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readInt16R(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeInt16R(data, ref offset, value);
        }

        public int GetSize()
        {
            return Size;
        }

        /// <summary>
        /// The implicit conversion reads v.Value, so converting a null reference throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator short(BinInt16 v) => v.Value;

    }
}
