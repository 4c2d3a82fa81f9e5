/*
 * Relay-alarm reply made of the header only; the byte constructor reads just the command id, the
 * type and both serials.
 */
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.RelayAlarm {
    public class RespSimple : AbstractRelayAlarmCommandResult {
        public RespSimple() { }
        public RespSimple(byte[] payload) {
            Read(payload);
        }
    }
}
