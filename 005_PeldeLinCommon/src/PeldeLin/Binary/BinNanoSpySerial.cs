/*
 * Fixed 12-byte ASCII serial field. Writing pads with zero bytes or cuts the text to 12 bytes,
 * reading strips trailing zero bytes, and both always advance the offset by 12.
 */
using PeldeLin.Common.Utils;
using System.Text;

namespace PeldeLin.Binary
{
    public class BinNanoSpySerial : IBinReadableWritable
    {
        const int LENGTH = 12;

        public string SerialString { get; set; }

        public BinNanoSpySerial()
        {
            SerialString = string.Empty;
        }

        public BinNanoSpySerial(string serial)
        {
            this.SerialString = serial;
        }

        #region IBinReadable Membres

        public void FromBin(byte[] data, ref int offset)
        {
            var actSize = LENGTH;
            // Scans back from the last byte and stops at the first nonzero one. Zero bytes inside
            // the serial are kept, so only the trailing padding is removed; twelve zero bytes give
            // an empty string.
            while (actSize > 0 && data[offset + actSize - 1] == 0x00)
            {
                actSize--;
            }

            if (actSize == 0)
            {
                SerialString = string.Empty;
            }
            else
            {
                SerialString = Encoding.ASCII.GetString(data, offset, actSize);
            }

            offset += LENGTH;
        }

        #endregion IBinReadable Membres

        public int GetSize()
        {
            return LENGTH;
        }

        #region IBinWritable Membres

        public void ToBin(byte[] data, ref int offset)
        {
            // Characters outside ASCII are encoded as '?', and a null SerialString makes GetBytes
            // throw ArgumentNullException. For example, "AB12" becomes 4 bytes followed by 8 zero
            // bytes.
            byte[] newBytes = Encoding.ASCII.GetBytes(SerialString);
            if (newBytes.Length >= LENGTH)
            {
                ByteUtils.memcpy(data, offset, newBytes, 0, LENGTH);
            }
            else
            {
                ByteUtils.memcpy(data, offset, newBytes, 0, newBytes.Length);
                byte[] zero = new byte[LENGTH - newBytes.Length];
                ByteUtils.memcpy(data, offset + newBytes.Length, zero, 0, zero.Length);
            }

            offset += LENGTH;
        }

        #endregion IBinWritable Membres
    }
}
