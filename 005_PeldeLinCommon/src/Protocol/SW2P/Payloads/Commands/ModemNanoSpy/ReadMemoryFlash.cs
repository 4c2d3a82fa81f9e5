/*
 * Requests a flash read addressed by a single unsigned 16-bit page number, either parsed from a
 * payload or built from a command id and the page.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class ReadMemoryFlash : AbstractCommand
    {
        public BinUInt16 PageNumber { get; set; }

        public ReadMemoryFlash(byte[] payload)
        {
            PageNumber = new BinUInt16();
            Register(PageNumber);
            Read(payload);
        }

        public ReadMemoryFlash(short cmdId, ushort pageNumber)
            : base(cmdId)
        {
            PageNumber = new BinUInt16(pageNumber);
            Register(PageNumber);
        }        
    }
}
