/*
 * Asks a NanoSpy for its current data-flash page. The body is a single zero padding byte, and the
 * command type plus the modem, relay and serial values are passed to the base class.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadCurrentDataFlashPage : AbstractNanoSpyCommand
    {
        public BinByte Free { get; set; }
                
        public ReadCurrentDataFlashPage(byte[] bytes)
        {            
            Free = new BinByte((byte)0x00);
            Register(Free);
            Read(bytes);
        }

        public ReadCurrentDataFlashPage(short commandId, string modem, string relay, string serial) :
            base(commandId, EnumNanoSpyCommand.READ_CURRENT_DF_PAGE, modem, relay, serial)
        {
            Free = new BinByte((byte)0x00);
            Register(Free);
        }
    }
}
