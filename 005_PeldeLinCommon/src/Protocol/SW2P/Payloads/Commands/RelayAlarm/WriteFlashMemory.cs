/*
 * Writes a block to relay-alarm flash, sent as a 32-bit address, a 16-bit byte count and then the
 * data itself.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class WriteFlashMemory : AbstractRelayAlarmCommand
    {
        public BinUInt32 Address { get; set; }
        public BinUInt16 NbBytes { get; set; }
        public BinByteArray Bytes { get; set; }

        public WriteFlashMemory(byte[] bytes)
        {
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            // The data length is what remains after 2 bytes, the base-class command type, both
            // serials, the address and the count. Because this reads base-class fields, they must
            // already exist when the constructor body runs.
            Bytes = new BinByteArray(bytes.Length - 2 - CommandType.GetSize() - ModemSerial.GetSize() - RelayAlarmSerial.GetSize() - Address.GetSize() - NbBytes.GetSize());
            Register(Address, NbBytes, Bytes);
            Read(bytes);
        }

        public WriteFlashMemory(short commandId, string modem, string relay, UInt32 address, byte[] bytes)
            : base(commandId, EnumRelayAlarmCommand.WriteFlash, modem, relay)
        {
            Address = new BinUInt32(address);
            // The count comes from bytes.Length, and Convert.ToUInt16 throws OverflowException for
            // more than 65535 bytes.
            NbBytes = new BinUInt16(Convert.ToUInt16(bytes.Length));            
            Bytes = new BinByteArray(bytes);
            Register(Address, NbBytes, Bytes);
        }        
    }
}
