/*
 * Stores a transmitter name as a fixed 10-byte ASCII field. Reading drops trailing NUL bytes,
 * writing truncates to 10 bytes or pads with zeros, and the offset always moves by 10.
 */
using System.Text;

using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinLbgTransmitterName : IBinReadableWritable
    {
        private const int LENGTH = 10;

        public string NameString { get; set; }

        public BinLbgTransmitterName()
        {
            NameString = string.Empty;
        }

        public BinLbgTransmitterName(string name)
        {
            NameString = name;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            int length = LENGTH;
            while (length > 0 && data[offset + length - 1] == '\0')
            {
                --length;
            }
            if (length == 0)
            {
                NameString = string.Empty;
            }
            else
            {
                // ASCII decoding turns any byte above 127 into '?'.
                NameString = Encoding.ASCII.GetString(data, offset, length);
            }
            
            offset += LENGTH;
        }


        public int GetSize()
        {
            return LENGTH;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Characters outside ASCII are encoded as '?', one byte each, so the byte count equals
            // the character count; a null name throws.
            byte[] nameBytes = Encoding.ASCII.GetBytes(NameString);
            if (nameBytes.Length >= LENGTH)
            {
                ByteUtils.memcpy(data, offset, nameBytes, 0, LENGTH);
            }
            else
            {
                ByteUtils.memcpy(data, offset, nameBytes, 0, nameBytes.Length);
                byte[] bytes = new byte[LENGTH - nameBytes.Length];
                ByteUtils.memcpy(data, offset + nameBytes.Length, bytes, 0, bytes.Length);
            }

            offset += LENGTH;
        }
    }
}
