/*
 * Wraps a single LabguardEventStatus as a command result, built either from received payload bytes
 * or from a command id with a new or supplied status.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetTransmitterStatusResp : AbstractCommandResult
    {
        public LabguardEventStatus EventStatus { get; set; }

        public GetTransmitterStatusResp(byte[] payload) {
            EventStatus = new LabguardEventStatus();
            Register(
                EventStatus
            );
            // Read runs only after Register, so EventStatus is already registered when the payload
            // is handed over.
            Read(payload);
        }
        public GetTransmitterStatusResp(short commandId) : base(commandId) {
            EventStatus = new LabguardEventStatus();
            Register(
                EventStatus
            );
        }

        public GetTransmitterStatusResp(short commandId, LabguardEventStatus eventStatus) : base(commandId) {
            EventStatus = eventStatus;
            Register(
                EventStatus
            );
        }
    }
}
