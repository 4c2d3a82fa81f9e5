/*
 * Probe request that declares no fields: the payload constructor only calls Read, while the other
 * constructor forwards the serial number and channel to AbstractLabguardProbeCommand.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetManualMeasurementReq : AbstractLabguardProbeCommand
    {
        public GetManualMeasurementReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetManualMeasurementReq(short _commandId, uint serialNumberInt, byte channel)
            : base(_commandId, serialNumberInt, channel)
        {
        }
    }
}
