/*
 * Maps a certificate number string to and from a fixed 30-byte field in code page 1252. FromBin
 * drops trailing NUL bytes before decoding. ToBin cuts the encoded bytes to 30 or pads them with
 * zero bytes. Both move the caller's offset by exactly 30.
 */
using System.Text;

using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinLbgDesignation : IBinReadableWritable
    {
        private static readonly Encoding cp1252 = System.Text.Encoding.GetEncoding(1252);

        private const int LENGTH = 30;

        public string CertificateNumberString { get; set; }

        public BinLbgDesignation()
        {
            CertificateNumberString = string.Empty;
        }

        public BinLbgDesignation(string certificateNumber)
        {
            CertificateNumberString = certificateNumber;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            int length = LENGTH;
            // Scans back from the last byte of the field while it is NUL, so "AB" followed by 28
            // zeros leaves length 2; NUL bytes inside the text are kept.
            while (length > 0 && data[offset + length - 1] == '\0')
            {
                --length;
            }
            if (length == 0)
            {
                CertificateNumberString = string.Empty;
            }
            else
            {
                CertificateNumberString = cp1252.GetString(data, offset, length);
            }
            
            offset += LENGTH;
        }

        public int GetSize()
        {
            return LENGTH;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            // Throws if the string is null, since Encoding.GetBytes does not accept null.
            byte[] certificateNumberBytes = cp1252.GetBytes(CertificateNumberString);
            if (certificateNumberBytes.Length >= LENGTH)
            {
                ByteUtils.memcpy(data, offset, certificateNumberBytes, 0, LENGTH);
            }
            else
            {
                ByteUtils.memcpy(data, offset, certificateNumberBytes, 0, certificateNumberBytes.Length);
                byte[] bytes = new byte[LENGTH - certificateNumberBytes.Length];
                ByteUtils.memcpy(data, offset + certificateNumberBytes.Length, bytes, 0, bytes.Length);
            }

            offset += LENGTH;
        }
    }
}
