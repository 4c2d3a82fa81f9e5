/*
 * Asks a relay alarm to read flash memory, sending a 32-bit address and then a 16-bit byte count.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class ReadFlashMemory : AbstractRelayAlarmCommand
    {
        public BinUInt32 Address { get; set; }
        public BinUInt16 NbBytes { get; set; }
        
        public ReadFlashMemory(byte[] bytes)
        {
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);
            Register(Address, NbBytes);
            Read(bytes);
        }

        /// <summary>
        /// Unlike the write command, the count is passed in directly rather than derived from data,
        /// so any value up to 65535 can be requested.
        /// </summary>
        public ReadFlashMemory(short commandId, string modem, string relay, UInt32 address, ushort nbBytes)
            : base(commandId, EnumRelayAlarmCommand.ReadFlash, modem, relay)
        {                     
            Address = new BinUInt32(address);
            NbBytes = new BinUInt16(nbBytes);            
            Register(Address, NbBytes);
        }        
    }
}
