/*
 * Command payload that adds a WaitingTime byte, a 32-bit Address and a 16-bit NbBytes count to the
 * base command fields, and both constructors register them in that order. The building constructor
 * sends READ_FLASH_MEMORY with the caller's address and count, and WaitingTime stays 0. The
 * parsing constructor starts every field at 0 before calling Read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadFlashMemory : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinUInt32 Address { get; set; }
        public BinUInt16 NbBytes { get; set; }

        public ReadFlashMemory(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            Register(WaitingTime, Address, NbBytes);
            Read(bytes);
        }

        public ReadFlashMemory(short commandId, string modem, string relay, string serial, uint address, ushort nbBytes)
            : base(commandId, EnumNanoSpyCommand.READ_FLASH_MEMORY, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            Address = new BinUInt32(address);
            NbBytes = new BinUInt16(nbBytes);
            Register(WaitingTime, Address, NbBytes);
        }
    }
 }
