/*
 * Command payload whose only field beyond the base command fields is the Free byte, set to 0. The
 * parsing constructor registers it and then calls Read; the building constructor only registers
 * it.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class Off : AbstractNanoSpyCommand
    {
        public BinByte Free { get; set; }

        public Off(byte[] bytes)
        {

            Free = new BinByte(0);
            Register(Free);
            Read(bytes);
        }

        public Off(short commandId, string modem, string relay, string serial)
             : base(commandId, EnumNanoSpyCommand.OFF, modem, relay, serial)
        {
            Free = new BinByte(0);
            Register(Free);
        }

    }
 }
