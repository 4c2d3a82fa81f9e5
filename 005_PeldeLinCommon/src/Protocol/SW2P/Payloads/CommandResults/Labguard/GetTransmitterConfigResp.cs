/*
 * Holds a LabguardEventTransmitterConfiguration as the registered body of a command result. It is
 * decoded from a payload, left empty for a command id, or built from serials and a
 * TransmitterConfiguration.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetTransmitterConfigResp : AbstractCommandResult
    {
        public LabguardEventTransmitterConfiguration EventLabguardTransmitterConfig;

        /// <summary>
        /// Registers the empty event before Read, so the decoded bytes have a target.
        /// </summary>
        public GetTransmitterConfigResp(byte[] payload) {
            EventLabguardTransmitterConfig = new LabguardEventTransmitterConfiguration();
            Register(
                EventLabguardTransmitterConfig
            );
            base.Read(payload);
        }

        public GetTransmitterConfigResp(short commandId) : base(commandId) {
            EventLabguardTransmitterConfig = new LabguardEventTransmitterConfiguration();
            Register(
                EventLabguardTransmitterConfig
            );
        }
        /// <summary>
        /// Unlike the receiver result, the TransmitterConfiguration is handed to the event as it
        /// is, with no binary wrapper, and nothing is read.
        /// </summary>
        public GetTransmitterConfigResp(
            short commandId,
            uint receiverSerial,
            uint transmitterSerial,
            TransmitterConfiguration configuration
        ) : base(commandId)
        {
            EventLabguardTransmitterConfig = new LabguardEventTransmitterConfiguration(
                receiverSerial,
                transmitterSerial,
                configuration
            );
            Register(
                EventLabguardTransmitterConfig
            );
        }
    }
}
