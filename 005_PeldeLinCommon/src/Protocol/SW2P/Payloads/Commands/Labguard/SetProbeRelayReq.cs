/*
 * Probe request that sets a relay (dry contact) state by wrapping a single bool in
 * BinLbgSetProbeRelay.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class SetProbeRelayReq : AbstractLabguardProbeCommand
    {
        public BinLbgSetProbeRelay DryContactState { get; set; }

        public SetProbeRelayReq(byte[] payload) : base()
        {
            DryContactState = new BinLbgSetProbeRelay();

            // The field is registered before Read so the payload has somewhere to go; the value
            // constructor registers the same single field.
            Register(DryContactState);
            Read(payload);
        }

        public SetProbeRelayReq(short commandId, uint serialNumber, byte channel, bool state)
            : base(commandId, serialNumber, channel)
        {
            DryContactState = new BinLbgSetProbeRelay(state);

            Register(DryContactState);
        }
    }
}
