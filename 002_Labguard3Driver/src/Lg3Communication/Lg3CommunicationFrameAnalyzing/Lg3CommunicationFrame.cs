/*
 * Parsed link frame: 6 header bytes (type, 4-byte serial, sequence), then the payload, then 2
 * footer bytes holding the CRC. Data starts as a 230-byte buffer.
 */
using Labguard3Driver.Lg3Communication.ComFrameTransmission;
using Labguard3Driver.Lg3Communication.Protocol;

namespace Labguard3Driver.Lg3Communication.Lg3CommunicationFrameAnalyzing
{
    public class Lg3CommunicationFrame
    {
        public const int FooterSize = 2;

        public const int HeaderSize = 6;

        public ushort Crc { get; set; }

        public FrameType FrameType { get; set; }

        public byte[] Data { get; set; } = new byte[CommunicationFrame.MaximumSize];

        public byte SequenceNumber { get; set; }

        public uint SerialNumber { get; set; }
    }
}
