/*
 * Frame header fields; Size gives its 6-byte wire length.
 */
namespace Labguard3Driver.Lg3Communication.Protocol
{
    public struct FrameHeader
    {
        public const byte Size = 6;

        public int Transmitter;

        public byte Type;
    }
}
