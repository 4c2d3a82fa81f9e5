/*
 * Builds the relay-alarm command that writes a block of bytes at an EEPROM address, either parsed
 * from a received frame or assembled from values to send.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class WriteEepromMemory : AbstractRelayAlarmCommand
    {
        public BinUInt32 Address { get; set; }

        public BinUInt16 NbBytes { get; set; }

        public BinByteArray Bytes { get; set; }

        /// <summary>
        /// Constructeur de bytes
        /// </summary>
        public WriteEepromMemory(byte[] bytes) : base()
        {
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);

            // The data size is the frame length minus 2 and the fixed field sizes, so the data
            // takes the rest of the frame; NbBytes is not used for this.
            Bytes = new BinByteArray(bytes.Length - (2 + CommandType.GetSize() + ModemSerial.GetSize() + RelayAlarmSerial.GetSize() + Address.GetSize() + NbBytes.GetSize()));

            // Same field order as the other constructor, so both forms lay out alike.
            Register(Address, NbBytes, Bytes);
            Read(bytes);
        }

        /// <summary>
        /// Constructeur d'objet
        /// </summary>
        public WriteEepromMemory(short commandId, string modem, string relay, uint address, byte[] bytes) : base(commandId, EnumRelayAlarmCommand.WriteEeprom, modem, relay)
        {
            Address = new BinUInt32(address);
            // Convert.ToUInt16 throws OverflowException above 65535 bytes.
            NbBytes = new BinUInt16(Convert.ToUInt16(bytes.Length));

            Bytes = new BinByteArray(bytes);

            Register(Address, NbBytes, Bytes);
        }
    }
}
