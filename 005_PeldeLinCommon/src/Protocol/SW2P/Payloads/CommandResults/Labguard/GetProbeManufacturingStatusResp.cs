/*
 * Command result that registers no fields of its own; it is either read from a payload or given
 * only a command id.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetProbeManufacturingStatusResp : AbstractCommandResult
    {
        public GetProbeManufacturingStatusResp(byte[] payload) {
            Read(payload);
        }
        public GetProbeManufacturingStatusResp(short commandId) : base(commandId) { }
    }
}
