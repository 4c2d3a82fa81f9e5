using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Tableau d'octets bruts de taille fixe
    /// </summary>
    public class BinByteArray : IBinReadableWritable
    {
        public byte[] Bytes { get; set; }

        public BinByteArray(int size) { Bytes = new byte[size]; }

        public BinByteArray(byte[] data) { Bytes = data ?? new byte[0]; }

        public BinByteArray(byte[] data, int size) : this(size)
        {
            if (data != null)
                ByteUtils.memcpy(Bytes, 0, data, 0, data.Length < size ? data.Length : size);
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.memcpy(Bytes, 0, data, offset, Bytes.Length);
            offset += Bytes.Length;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.memcpy(data, offset, Bytes, 0, Bytes.Length);
            offset += Bytes.Length;
        }

        public int GetSize()
        {
            return Bytes.Length;
        }
    }
}
