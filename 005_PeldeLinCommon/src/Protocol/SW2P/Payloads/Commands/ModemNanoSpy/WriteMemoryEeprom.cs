/*
 * Writes a block of bytes to EEPROM as three fields in order: a 16-bit address, a 16-bit size and
 * the data.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class WriteMemoryEeprom : AbstractCommand
    {
        public BinUInt16 Adress { get; set; }
        public BinUInt16 Size { get; set; }
        public BinByteArray Value { get; set; }

        public WriteMemoryEeprom(byte[] payload)
        {
            Adress = new BinUInt16();
            Size = new BinUInt16();
            // The data takes the bytes left after 2 and the two header fields. With 2-byte fields,
            // a 14-byte payload leaves 14 - 2 - 2 - 2 = 8.
            Value = new BinByteArray(payload.Length - 2 - Adress.GetSize() - Size.GetSize());
            Register(Adress, Size, Value);
            Read(payload);
        }

        public WriteMemoryEeprom(short cmdId, ushort adress, byte[] data)
            : base(cmdId)
        {
            Adress = new BinUInt16(adress);
            // Size is derived from data.Length, and Convert.ToUInt16 throws OverflowException
            // above 65535 bytes.
            Size = new BinUInt16(Convert.ToUInt16(data.Length));
            Value = new BinByteArray(data);
            Register(Adress, Size, Value);
        }        
    }
}
