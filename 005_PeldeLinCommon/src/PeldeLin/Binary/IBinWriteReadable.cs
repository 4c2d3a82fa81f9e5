/*
 * Splits binary serialization into a reading half and a writing half; the ref offset lets callers
 * see the position after each call.
 */
namespace PeldeLin.Binary
{
    public interface IBinReadable
    {
        void FromBin(byte[] data, ref int offset);

        int GetSize();
    }

    public interface IBinWritable
    {
        void ToBin(byte[] data, ref int offset);
    }

    public interface IBinReadableWritable : IBinReadable, IBinWritable
    {
    }
}
