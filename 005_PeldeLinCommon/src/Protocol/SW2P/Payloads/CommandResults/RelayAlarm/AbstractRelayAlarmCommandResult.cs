/*
 * Base for relay-alarm results: after the inherited command id, it registers a command-type byte,
 * the modem serial and the relay serial, in that order. The parameterless constructor leaves these
 * fields empty for a later Read, while the other constructor fills them for sending. Subclasses
 * register their own fields after these.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public abstract class AbstractRelayAlarmCommandResult : AbstractCommandResult {
        public BinEnumByte<EnumRelayAlarmCommand> CommandType { get; private set; }
        public BinDeviceSerial ModemSerial { get; private set; }
        public BinDeviceSerial RelaySerial { get; private set; }


        public AbstractRelayAlarmCommandResult() {
            CommandType = new BinEnumByte<EnumRelayAlarmCommand>();
            ModemSerial = new BinDeviceSerial();
            RelaySerial = new BinDeviceSerial();

            Register(CommandType);
            Register(ModemSerial);
            Register(RelaySerial);
        }

        public AbstractRelayAlarmCommandResult(short commandId, EnumRelayAlarmCommand type, string modem, string relay) : base(commandId) {
            CommandType = new BinEnumByte<EnumRelayAlarmCommand>(type);
            ModemSerial = new BinDeviceSerial(modem);
            RelaySerial = new BinDeviceSerial(relay);

            Register(CommandType);
            Register(ModemSerial);
            Register(RelaySerial);
        }
    }
}
