/*
 * Holds a LabguardEventProbeConfig, exposed as a public field rather than a property, as the
 * registered body of a command result. The payload constructor registers an empty event before
 * Read, the command-id constructor registers an empty one without reading, and the last builds the
 * event from serials and a ProbeConfiguration.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class GetProbeConfigurationResp : AbstractCommandResult
    {
        public LabguardEventProbeConfig LabguardEventProbeConfig;

        public GetProbeConfigurationResp(byte[] payload) {
            LabguardEventProbeConfig = new LabguardEventProbeConfig();
            Register(
                LabguardEventProbeConfig
            );
            base.Read(payload);
        }

        public GetProbeConfigurationResp(short _commandId) : base(_commandId) {
            LabguardEventProbeConfig = new LabguardEventProbeConfig();
            Register(
                LabguardEventProbeConfig
            );
        }

        /// <summary>
        /// Wraps the given configuration with the three serial numbers; no bytes are read.
        /// </summary>
        public GetProbeConfigurationResp(
            short commandId,
            uint receiverSerial,
            uint transmitterSerial,
            uint probeSerial,
            ProbeConfiguration probeConfiguration
        ) : base(commandId) {
            LabguardEventProbeConfig = new LabguardEventProbeConfig(
                receiverSerial,
                transmitterSerial,
                probeSerial,
                probeConfiguration
            );
            Register(
                LabguardEventProbeConfig
            );
        }
    }
}
