/*
 * Describes a measures request over a time range: a waiting-time byte, start and end timestamps,
 * and a padding byte. Only a parsing constructor exists, so instances come from received payloads
 * and cannot be built here.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadMeasuresFromToOld : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinTimestamp StartTimestamp { get; set; }
        public BinTimestamp EndTimestamp { get; set; }
        public BinByte Free { get; set; }
        
        public ReadMeasuresFromToOld(byte[] bytes)
        {
            WaitingTime = new BinByte((byte)0);
            StartTimestamp = new BinTimestamp();
            EndTimestamp = new BinTimestamp();
            Free = new BinByte((byte)0);
            Register(WaitingTime, StartTimestamp, EndTimestamp, Free);
            Read(bytes);
        }
    }
}
