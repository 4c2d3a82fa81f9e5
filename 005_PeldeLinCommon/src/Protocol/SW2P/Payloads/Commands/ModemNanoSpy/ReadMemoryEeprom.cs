/*
 * Requests a read of an EEPROM region given by a 16-bit address and a 16-bit size, registered in
 * that order. One constructor parses both values from a payload, and the other builds them from
 * arguments.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class ReadMemoryEeprom : AbstractCommand
    {
        public BinUInt16 Adress { get; set; }
        public BinUInt16 Size { get; set; }

        public ReadMemoryEeprom(byte[] payload)
        {
            Adress = new BinUInt16();
            Size = new BinUInt16();
            Register(Adress, Size);
            Read(payload);
        }

        public ReadMemoryEeprom(short cmdId, ushort adress, ushort size)
            : base(cmdId)
        {            
            Adress = new BinUInt16(adress);
            // Here the caller supplies the size directly, whereas the EEPROM write command derives
            // it from its data.
            Size = new BinUInt16(size);            
            Register(Adress, Size);
        }        
    }
}
