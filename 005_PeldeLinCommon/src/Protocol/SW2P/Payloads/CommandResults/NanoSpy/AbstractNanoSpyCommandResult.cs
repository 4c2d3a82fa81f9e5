using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier             2 bytes (unsigned)
   *      Command type                  1 bytes (unsigned)  -> 0xAB (depending on the message sent by the client)
   *      Modem serial number          10 bytes
   *      Relay serial number          10 bytes
   *      Probe serial number          16 bytes
   * </pre>
   */

    public abstract class AbstractNanoSpyCommandResult : AbstractCommandResult
    {
        public BinEnumByte<EnumNanoSpyCommand> CommandType { get; private set; }

        public BinDeviceSerial ModemSerial { get; private set; }

        public BinDeviceSerial RelaySerial { get; private set; }

        public BinNanoSpySerial Serial { get; private set; }

        /// <summary>
        /// Parsing form: subclasses register their extra fields after these and then call Read.
        /// </summary>
        public AbstractNanoSpyCommandResult()
        {
            CommandType = new BinEnumByte<EnumNanoSpyCommand>();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();
            Serial = new BinNanoSpySerial();

            // Registration order is wire order: command type, modem serial, relay serial, probe
            // serial.
            Register(new IBinReadableWritable[] { CommandType, ModemSerial, RelaySerial, Serial });
        }

        /// <summary>
        /// Building form for outgoing results; nothing is read.
        /// </summary>
        public AbstractNanoSpyCommandResult(short commandId, EnumNanoSpyCommand type, string modem, string relay, string serial) : base(commandId)
        {
            CommandType = new BinEnumByte<EnumNanoSpyCommand>(type);
            ModemSerial = new BinDeviceSerial(modem);
            RelaySerial = new BinDeviceSerial(relay);
            Serial = new BinNanoSpySerial(serial);

            Register(new IBinReadableWritable[] { CommandType, ModemSerial, RelaySerial, Serial });
        }
    }
}
