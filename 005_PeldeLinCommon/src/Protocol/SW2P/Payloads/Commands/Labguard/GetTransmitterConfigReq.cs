/*
 * Transmitter request with no fields of its own: the payload constructor only calls Read, and the
 * other passes the serial number to AbstractLabguardTransmitterCommand.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetTransmitterConfigReq : AbstractLabguardTransmitterCommand
    {
        public GetTransmitterConfigReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetTransmitterConfigReq(short _commandId, uint serialNumber)
            : base(_commandId, serialNumber)
        {
        }
    }
}
