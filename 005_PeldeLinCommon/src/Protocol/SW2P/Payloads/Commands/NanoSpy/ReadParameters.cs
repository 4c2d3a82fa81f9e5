/*
 * Command payload that adds only a WaitingTime byte and a Free byte, both 0 when built, to the
 * base command fields. It is sent with READ_PARAMETERS. The parsing constructor registers the same
 * two fields in the same order before calling Read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadParameters : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinByte Free { get; set; }

        public ReadParameters(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(WaitingTime, Free);
            Read(bytes);
        }

        public ReadParameters(short commandId, string modem, string relay, string serial)
            : base(commandId, EnumNanoSpyCommand.READ_PARAMETERS, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(WaitingTime, Free);
        }

    }
 }
