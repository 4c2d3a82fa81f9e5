/*
 * Probe request adding no fields: decoding only calls Read, and encoding passes the serial number
 * and channel to AbstractLabguardProbeCommand unchanged.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetProbeConfigReq : AbstractLabguardProbeCommand
    {
        public GetProbeConfigReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetProbeConfigReq(short _commandId, uint serialNumberInt, byte channel)
            : base(_commandId, serialNumberInt, channel)
        {
        }
    }
}
