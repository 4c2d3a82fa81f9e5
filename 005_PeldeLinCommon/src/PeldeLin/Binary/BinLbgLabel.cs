/*
 * Reads and writes a label as a fixed 10-byte code page 1252 field. Trailing NUL bytes are trimmed
 * on read, the text is truncated or zero-padded on write, and the offset always advances by 10.
 */
using System.Text;

using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinLbgLabel : IBinReadableWritable
    {
        private System.Text.Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);

        private const int LENGTH = 10;

        public string LabelString { get; set; }

        public BinLbgLabel()
        {
            LabelString = string.Empty;
        }

        public BinLbgLabel(string label)
        {
            LabelString = label;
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
                LabelString = string.Empty;
            }
            else
            {
                LabelString = cp1252.GetString(data, offset, length);
            }
            
            offset += LENGTH;
        }

        public int GetSize()
        {
            return LENGTH;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            byte[] labelBytes = cp1252.GetBytes(LabelString);
            // When the text encodes to 10 or more bytes, only the first 10 are kept, so a longer
            // label is cut and no terminating NUL is written.
            if (labelBytes.Length >= LENGTH)
            {
                ByteUtils.memcpy(data, offset, labelBytes, 0, LENGTH);
            }
            else
            {
                ByteUtils.memcpy(data, offset, labelBytes, 0, labelBytes.Length);
                // The new array is all zeros, so copying it fills the rest of the field with NULs;
                // a 4-byte label gets 6 zero bytes.
                byte[] bytes = new byte[LENGTH - labelBytes.Length];
                ByteUtils.memcpy(data, offset + labelBytes.Length, bytes, 0, bytes.Length);
            }

            offset += LENGTH;
        }
    }
}
