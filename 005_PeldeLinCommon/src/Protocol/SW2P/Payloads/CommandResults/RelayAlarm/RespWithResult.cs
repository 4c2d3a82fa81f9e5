/*
 * Relay-alarm reply carrying one result byte after the header.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public class RespWithResult : AbstractRelayAlarmCommandResult {
        public BinByte Result { get; set; }

        public RespWithResult(byte[] payloadBytes) {
            Result = new BinByte();

            Register(Result);

            Read(payloadBytes);
        }

        /// <summary>
        /// This building constructor always sets the command type to State, whatever the command
        /// was.
        /// </summary>
        public RespWithResult(short commandId, string modem, string relay) : base(commandId, EnumRelayAlarmCommand.State, modem, relay) {
            Result = new BinByte();
            Register(Result);
        }
    }
}
