/*
 * Holds a value limited to the low four bits (0 to 15) and reads or writes it as one whole byte
 * through ByteUtils.
 */
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class Bin4Bits : IBinReadableWritable
    {
        /// <summary>
        /// FromBin stores the whole byte it reads here. Only the Value getter and the implicit
        /// conversion mask it down to 0..15.
        /// </summary>
        private byte value;

        public byte Value
        {
            get
            {
                return (byte)(this.value & 0x0F);
            }
            set
            {
                // Masking drops the high nibble, so 0x3A is stored as 0x0A.
                this.value = (byte)(value & (byte)0x0F);
            }
        }

        public Bin4Bits()
        { }

        public Bin4Bits(byte _value)
        {
            value = (byte)(_value & (byte)0x0F);
        }

        public int GetSize()
        {
            return 1;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref this.value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, value);
        }

        public static implicit operator byte(Bin4Bits v)
        {
            return v.Value;
        
        }        
    }
}
