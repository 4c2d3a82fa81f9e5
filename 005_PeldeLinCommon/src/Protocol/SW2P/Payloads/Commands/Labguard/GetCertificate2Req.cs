/*
 * Probe request that adds no fields of its own: the payload constructor only calls Read, and the
 * other constructor passes the serial number and channel to AbstractLabguardProbeCommand.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetCertificate2Req : AbstractLabguardProbeCommand
    {
        public GetCertificate2Req(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetCertificate2Req(short _commandId, uint serialNumberInt, byte channel)
            : base(_commandId, serialNumberInt, channel)
        {
        }
    }
}
