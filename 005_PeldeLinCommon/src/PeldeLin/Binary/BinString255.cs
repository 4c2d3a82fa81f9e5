/*
 * Length-prefixed UTF-8 string: one length byte followed by the encoded bytes. Writing cuts the
 * encoding to at most 250 bytes, while reading accepts any length the byte can hold, up to 255.
 */
using PeldeLin.Common.Utils;
using System;
using System.Text;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Classe String avec un octet de size en entete. Si la chaine fait plus de 255 octets elle sera découpée...
    /// </summary>
    public class BinString255 : IBinReadableWritable
    {
        public string Value { get; set; }

        public BinString255()
        {
            Value = string.Empty;
        }

        /// <summary>
        /// A null argument becomes an empty string, so Value starts non-null.
        /// </summary>
        public BinString255(string value)
        {
            if (value == null)
            {
                Value = string.Empty;
                return;
            }
            Value = value;
        }

        #region IBinReadable Membres

        public void FromBin(byte[] data, ref int offset)
        {
            //taille
            byte size = 0;
            ByteUtils.readByteR(data, ref offset, ref size);

            //string
            Value = Encoding.UTF8.GetString(data, offset, size);
            offset += size;
        }

        #endregion IBinReadable Membres

        public int GetSize()
        {
            // Matches what ToBin writes: "héllo" encodes to 6 bytes, giving 7, and a 300-byte
            // encoding gives 251.
            return Math.Min(Encoding.UTF8.GetBytes(Value).Length, 250) + 1;
        }

        #region IBinWritable Membres

        public void ToBin(byte[] data, ref int offset)
        {
            // Null is stored back into Value as empty before encoding, so a null Value is written
            // as a single zero length byte.
            if (Value == null)
            {
                Value = string.Empty;
            }

            //string
            byte[] bytes = Encoding.UTF8.GetBytes(Value);

            //taille
            int size = bytes.Length;
            //Tronquage
            if (size > 250)
            {
                size = 250;
            }
            BinByte byteSize = new BinByte((byte)size);
            byteSize.ToBin(data, ref offset);

            ByteUtils.memcpy(data, offset, bytes, 0, size);
            offset += size;
        }

        #endregion IBinWritable Membres
    }
}
