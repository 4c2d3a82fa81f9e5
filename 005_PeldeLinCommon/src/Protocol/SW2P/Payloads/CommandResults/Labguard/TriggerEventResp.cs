/*
 * Command result with no fields of its own, either parsed from a payload or built from a command
 * id.
 */
namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class TriggerEventResp : AbstractCommandResult
    {
        public TriggerEventResp(byte[] payload)
        {
            Read(payload);
        }

        public TriggerEventResp(short commandId) : base(commandId) { }
    }
}
