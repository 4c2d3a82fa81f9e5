/*
 * Holds a LabguardEventSetProbeRelay as the registered body of a command result, decoded from a
 * payload or built from a driver SetProbeRelay command.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class SetProbeRelayResp : AbstractCommandResult
    {
        public LabguardEventSetProbeRelay EventSetProbeRelay { get; set; }
        public SetProbeRelayResp(byte[] payload) {
            EventSetProbeRelay = new LabguardEventSetProbeRelay();
            Register(
                EventSetProbeRelay
            );
            base.Read(payload);
        }
        /// <summary>
        /// Takes the command id from setProbeRelay.CommandId cast to short, and copies its input
        /// channel and input value into the event along with the two serials.
        /// </summary>
        public SetProbeRelayResp(
            uint receiverSerial,
            uint transmitterSerial,
            SetProbeRelay setProbeRelay
        ) : base((short) setProbeRelay.CommandId)
        {
            EventSetProbeRelay = new LabguardEventSetProbeRelay(
                receiverSerial,
                transmitterSerial,
                setProbeRelay.InputChannel,
                setProbeRelay.InputValue
            );
            Register(
                EventSetProbeRelay
            );
        }
    }
}
