/*
 * Command result with no registered fields of its own, created either from a payload through Read
 * or from a command id alone.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetTransmitterEventResp : AbstractCommandResult
    {
        public GetTransmitterEventResp(byte[] payload) {
            base.Read(payload);
        }

        public GetTransmitterEventResp(short commandId) : base(commandId) {
        }
    }
}
