/*
 * Command payload whose one added field is the Free byte, set to 0, sent with the command code
 * RESET. The parsing constructor registers that byte and calls Read; the building constructor
 * registers it only.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class Reset : AbstractNanoSpyCommand
    {
        public BinByte Free { get; set; }

        public Reset(byte[] bytes)
        {
            Free = new BinByte(0);
            Register(Free);
            Read(bytes);
        }

        public Reset(short commandId, string modem, string relay, string serial)
             : base(commandId, EnumNanoSpyCommand.RESET, modem, relay, serial)
        {
            Free = new BinByte(0);
            Register(Free);
        }

    }

}
