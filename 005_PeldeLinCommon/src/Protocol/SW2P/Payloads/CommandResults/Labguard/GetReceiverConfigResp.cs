/*
 * Holds a LabguardEventReceiverConfiguration as the registered body of a command result. It is
 * decoded from a payload after registration, left empty for a given command id, or built from
 * serials and a ReceiverConfiguration.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetReceiverConfigResp : AbstractCommandResult
    {
        public LabguardEventReceiverConfiguration LabguardEventReceiverConfig;

        /// <summary>
        /// Register comes before Read, so the payload is decoded with the event already in place.
        /// </summary>
        public GetReceiverConfigResp(byte[] payload) {
            LabguardEventReceiverConfig = new LabguardEventReceiverConfiguration();
            Register(
                LabguardEventReceiverConfig
            );
            base.Read(payload);
        }

        public GetReceiverConfigResp(short commandId) : base(commandId) {
            LabguardEventReceiverConfig = new LabguardEventReceiverConfiguration();
            Register(
                LabguardEventReceiverConfig
            );
        }
        public GetReceiverConfigResp(
            short commandId,
            uint receiverSerial,
            uint transmitterSerial,
            ReceiverConfiguration configuration
        ) : base(commandId)
        {
            // The configuration is first wrapped in a BinLabguardReceiverConfig, and the event
            // receives that binary form rather than the ReceiverConfiguration itself.
            LabguardEventReceiverConfig = new LabguardEventReceiverConfiguration(
                receiverSerial,
                transmitterSerial,
                new BinLabguardReceiverConfig(configuration)
            );
            Register(
                LabguardEventReceiverConfig
            );
        }
    }
}
