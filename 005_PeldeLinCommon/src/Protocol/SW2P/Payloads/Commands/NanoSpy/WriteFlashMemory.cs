/*
 * Command payload that adds WaitingTime, a 32-bit Address, a 16-bit byte count and a
 * variable-length data array to the base command fields, registered in that order. When parsing,
 * the data length is derived from the input length rather than from NbBytes. When building,
 * NbBytes is set from the data array's length, and the command code is WRITE_FLASH_MEMORY.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class WriteFlashMemory : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinUInt32 Address { get; set; }
        public BinUInt16 NbBytes { get; set; }
        public BinByteArray Bytes { get; set; }

        public WriteFlashMemory(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            // WaitingTime, Address and NbBytes are created before this line because their GetSize
            // values are subtracted here. The data length is whatever remains after 2 and every
            // fixed field size. For example, with a 40-byte input whose subtracted field sizes
            // total 20, Bytes is 40 - 2 - 20 = 18 bytes long. A null input throws here.
            Bytes = new BinByteArray(bytes.Length - 2 - CommandType.GetSize() - ModemSerial.GetSize() - RelaySerial.GetSize() - Serial.GetSize() - WaitingTime.GetSize() - Address.GetSize() - NbBytes.GetSize());
            Register(WaitingTime, Address, NbBytes, Bytes);
            Read(bytes);
        }

        public WriteFlashMemory(short commandId, string modem, string relay, string serial, uint address, byte[] bytes)
            : base(commandId, EnumNanoSpyCommand.WRITE_FLASH_MEMORY, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            Address = new BinUInt32(address);
            // Convert.ToUInt16 throws an OverflowException when the data is longer than 65535
            // bytes, so such arrays cannot be sent.
            NbBytes = new BinUInt16(Convert.ToUInt16(bytes.Length));
            Bytes = new BinByteArray(bytes);
            Register(WaitingTime, Address, NbBytes, Bytes);
        }
    }
 }
