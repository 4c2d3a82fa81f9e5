/*
 * Holds the header that every NanoSpy command carries after the base command: a command-type byte,
 * modem and relay device serials, and a NanoSpy serial. Both constructors register these four
 * fields in the same order. The base constructor runs before any subclass adds its own fields, so
 * subclass fields always follow this header when read or written.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    /// <summary>
    /// The base command for all Nanospy commands
    /// </summary>
    public abstract class AbstractNanoSpyCommand : AbstractCommand
    {
        public BinEnumByte<EnumNanoSpyCommand> CommandType { get; private set; }
        public BinDeviceSerial ModemSerial { get; private set; }

        public BinDeviceSerial RelaySerial { get; private set; }

        public BinNanoSpySerial Serial { get; private set; }

        /// <summary>
        /// Used when parsing: the header fields start empty and are filled only when the subclass
        /// later calls Read.
        /// </summary>
        public AbstractNanoSpyCommand()
        {
            CommandType = new BinEnumByte<EnumNanoSpyCommand>();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();
            Serial = new BinNanoSpySerial();

            Register(CommandType, ModemSerial, RelaySerial, Serial);
        }

        public AbstractNanoSpyCommand(short commandId, EnumNanoSpyCommand type, string modem, string relay, string serial) : base(commandId)
        {
            CommandType = new BinEnumByte<EnumNanoSpyCommand>(type);
            ModemSerial = new BinDeviceSerial(modem);
            RelaySerial = new BinDeviceSerial(relay);
            Serial = new BinNanoSpySerial(serial);
            Register(CommandType, ModemSerial, RelaySerial, Serial);
        }
    }
}
