/*
 * Requests stored measures starting from a given page, sent as an unsigned 16-bit page number
 * followed by a zero padding byte. These follow the fields set up by the base class.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadMeasuresFromPage : AbstractNanoSpyCommand
    {
        public BinUInt16 PageNumber { get; set; }
        public BinByte Free { get; set; }

        public ReadMeasuresFromPage(byte[] bytes)
        {
            PageNumber = new BinUInt16();
            Free = new BinByte((byte)0x00);
            Register(PageNumber, Free);
            Read(bytes);
        }

        /// <summary>
        /// Only the page number is chosen by the caller, and the padding byte is always zero when
        /// built.
        /// </summary>
        public ReadMeasuresFromPage(short commandId, string modem, string relay, string serial, UInt16 pageNumber) :
            base(commandId, EnumNanoSpyCommand.READ_MEASURES_FROM_PAGE, modem, relay, serial)
        {
            PageNumber = new BinUInt16(pageNumber);
            Free = new BinByte((byte)0x00);
            Register(PageNumber, Free);
        }
    }
}
