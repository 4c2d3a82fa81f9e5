/*
 * Catch-all relay-alarm reply. On top of the plain command-result base, it declares the same
 * header a relay-alarm result has (command type, modem serial, relay serial) and keeps every
 * remaining byte as raw data.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public class GenericRelayAlarmResponse : AbstractCommandResult {
        public BinEnumByte<EnumRelayAlarmCommand> CommandType { get; set; }
        public BinDeviceSerial ModemSerial { get; private set; }
        public BinDeviceSerial RelayAlarmSerial { get; private set; }
        public BinByteArray Data { get; set; }

        public GenericRelayAlarmResponse(byte[] payload) {
            CommandType = new BinEnumByte<EnumRelayAlarmCommand>();
            ModemSerial = new BinDeviceSerial();
            RelayAlarmSerial = new BinDeviceSerial();
            // The data length is the payload length minus the four header fields; this relies on
            // GetSize of the still-empty fields already giving their fixed width, since nothing
            // has been read yet.
            Data = new BinByteArray(payload.Length - CommandIdShort.GetSize() - CommandType.GetSize() - ModemSerial.GetSize() - RelayAlarmSerial.GetSize());

            Register(CommandType);
            Register(ModemSerial);
            Register(RelayAlarmSerial);
            Register(Data);

            Read(payload);
        }

        public GenericRelayAlarmResponse(short commandId, string modemSerial, string relaySerial, EnumRelayAlarmCommand type, byte[] data) : base(commandId) {
            CommandType = new BinEnumByte<EnumRelayAlarmCommand>(type);
            ModemSerial = new BinDeviceSerial(modemSerial);
            RelayAlarmSerial = new BinDeviceSerial(relaySerial);
            Data = new BinByteArray(data);

            Register(CommandType);
            Register(ModemSerial);
            Register(RelayAlarmSerial);
            Register(Data);
        }
    }
}
