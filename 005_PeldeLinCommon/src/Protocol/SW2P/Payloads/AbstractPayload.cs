/*
 * Gives binary payloads a byte-array round trip. GetBytes sizes a buffer with GetSize and fills it
 * through ToBin, and Read parses from offset zero through FromBin.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interface;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public abstract class AbstractPayload : AbstractBin, IPayload
    {
        public byte[] GetBytes()
        {
            int offset = 0;
            byte[] bytes = new byte[GetSize()];
            ToBin(bytes, ref offset);
            return bytes;
        }

        public void Read(byte[] message) {
            int offset = 0;
            FromBin(message, ref offset);
        }

    }

}
