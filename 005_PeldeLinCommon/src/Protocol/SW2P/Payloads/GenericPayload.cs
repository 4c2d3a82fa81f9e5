/*
 * Wraps a raw payload without parsing it: Read stores the given array and GetBytes returns that
 * same array reference, with no copying.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public class GenericPayload : IBinObject
    {
        private byte[] payload;

        public GenericPayload()
        {

        }

        public GenericPayload(byte[] payload)
        {
            this.payload = payload;
        }

        public void Read(byte[] bytes)
        {
            payload = bytes;
        }

        public byte[] GetBytes()
        {
            return payload;
        }
    }
}
