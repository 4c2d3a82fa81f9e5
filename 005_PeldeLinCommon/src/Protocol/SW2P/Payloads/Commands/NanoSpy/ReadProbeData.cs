/*
 * Requests probe data from a NanoSpy in a caller-chosen mode, sent as a waiting-time byte, the
 * mode byte and two padding bytes.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadProbeData : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinByte Mode { get; set; }
        public BinByte Free { get; set; }
        public BinByte Free2 { get; set; }

        public ReadProbeData(byte[] bytes)
        {
            WaitingTime = new BinByte((byte)0);
            Mode = new BinByte();
            Free = new BinByte();
            Free2 = new BinByte();
            Register(WaitingTime, Mode, Free, Free2);
            Read(bytes);
        }

        /// <summary>
        /// Only the mode comes from the caller, and waiting time and both padding bytes are written
        /// as zero. The parser registers the same four single-byte fields in the same order.
        /// </summary>
        public ReadProbeData(short commandId, string modem, string relay, string serial, byte mode) : 
            base(commandId, EnumNanoSpyCommand.READ_PROBE_DATA, modem, relay, serial)
        {
            WaitingTime = new BinByte((byte)0);
            Mode = new BinByte(mode);
            Free = new BinByte((byte)0);
            Free2 = new BinByte((byte)0);            
            Register(WaitingTime, Mode, Free, Free2);
        }
    }
}
