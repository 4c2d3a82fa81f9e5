/*
 * Probe request with no fields of its own: decoding just calls Read, and encoding hands the serial
 * number and channel to AbstractLabguardProbeCommand.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetCertificateReq : AbstractLabguardProbeCommand
    {
        public GetCertificateReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetCertificateReq(short _commandId, uint serialNumberInt, byte channel)
            : base(_commandId, serialNumberInt, channel)
        {
        }
    }
}
