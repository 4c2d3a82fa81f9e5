/*
 * Base for relay alarm commands. After the command id from AbstractCommand, it registers a command
 * type byte, a modem serial and a relay alarm serial, in that order.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public abstract class AbstractRelayAlarmCommand : AbstractCommand
    {
        public BinEnumByte<EnumRelayAlarmCommand> CommandType { get; private set; }

        public BinDeviceSerial ModemSerial { get; private set; }

        public BinDeviceSerial RelayAlarmSerial { get; private set; }

        /// <summary>
        /// Leaves all three fields empty for subclasses such as Buzzer, which register their own
        /// fields and then call Read.
        /// </summary>
        public AbstractRelayAlarmCommand() : base()
        {
            CommandType = new BinEnumByte<EnumRelayAlarmCommand>();
            ModemSerial = new BinDeviceSerial();
            RelayAlarmSerial = new BinDeviceSerial();

            Register(CommandType, ModemSerial, RelayAlarmSerial);
        }

        /// <summary>
        /// Subclasses pass a fixed EnumRelayAlarmCommand value here, so the type byte identifies
        /// which subclass built the command.
        /// </summary>
        public AbstractRelayAlarmCommand(short commandId, EnumRelayAlarmCommand type, string modem, string relayAlarm) : base(commandId)
        {
            CommandType = new BinEnumByte<EnumRelayAlarmCommand>(type);
            ModemSerial = new BinDeviceSerial(modem);
            RelayAlarmSerial = new BinDeviceSerial(relayAlarm);

            Register(CommandType, ModemSerial, RelayAlarmSerial);
        }
    }
}
