/*
 * Command result that registers no fields of its own, so it carries only what the base reads or
 * holds.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetProbeEventsResp : AbstractCommandResult
    {
        public GetProbeEventsResp(byte[] payload) {
            base.Read(payload);
        }
        public GetProbeEventsResp(short commandId) : base(commandId) {}
    }
}
