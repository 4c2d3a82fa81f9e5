/*
 * Relay alarm command requesting a read of NbBytes bytes from a 32-bit EEPROM address. The byte
 * constructor reads both fields after the base fields.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class ReadEepromMemory : AbstractRelayAlarmCommand
    {
        public BinUInt32 Address { get; set; }

        public BinUInt16 NbBytes { get; set; }

        /// <summary>
        /// Constructeur de bytes
        /// </summary>
        public ReadEepromMemory(byte[] bytes) : base()
        {
            Address = new BinUInt32(0);
            NbBytes = new BinUInt16(0);

            Register(Address, NbBytes);

            Read(bytes);
        }

        /// <summary>
        /// Constructeur d'objet
        /// </summary>
        public ReadEepromMemory(short commandId, string modem, string relay, uint address, ushort nbBytes) : base(commandId, EnumRelayAlarmCommand.ReadEeprom, modem, relay)
        {
            // Address and count are passed through unchanged, and the command type is fixed to
            // ReadEeprom by the base call.
            Address = new BinUInt32(address);
            NbBytes = new BinUInt16(nbBytes);

            Register(Address, NbBytes);
        }
    }
}
