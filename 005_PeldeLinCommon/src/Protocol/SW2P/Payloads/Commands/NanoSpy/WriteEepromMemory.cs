/*
 * Builds or parses the NanoSpy EEPROM write command. After the shared header come a waiting-time
 * byte, a start address, a byte count and the data bytes.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    /// <summary>
    /// Command to write the eeprom of the nanospy
    /// </summary>
    public class WriteEepromMemory : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }

        public BinUInt16 Address { get; set; }

        public BinUInt16 NbBytes { get; set; }

        public BinByteArray Bytes { get; set; }

        public WriteEepromMemory(byte[] bytes)
        {
            var size = GetSize();
            WaitingTime = new BinByte();
            Address = new BinUInt16();
            NbBytes = new BinUInt16();
            // The data length is whatever remains after the header and the three fixed fields, so
            // the payload must be at least that long.
            Bytes = new BinByteArray(bytes.Length - size - WaitingTime.GetSize() - Address.GetSize() - NbBytes.GetSize());

            Register(WaitingTime, Address, NbBytes, Bytes);
            Read(bytes);
        }

        public WriteEepromMemory(short commandId, string modem, string relay, string serial,
            ushort address,
            byte[] bytes)
            : base(commandId, EnumNanoSpyCommand.WRITE_EEPROM_MEMORY, modem, relay, serial)
        {
            // Reverses the caller's array in place, so the data goes out last byte first and the
            // caller's array stays reversed. For example, 01 02 03 is sent as 03 02 01.
            Array.Reverse(bytes);

            WaitingTime = new BinByte {Value = 0x00};
            Address = new BinUInt16(address);
            // Convert.ToUInt16 throws OverflowException for arrays longer than 65535 bytes.
            NbBytes = new BinUInt16(Convert.ToUInt16(bytes.Length));
            Bytes = new BinByteArray(bytes);

            Register(WaitingTime, Address, NbBytes, Bytes);
        }
    }
}
