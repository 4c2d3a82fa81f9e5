/*
 * Transmitter request declaring no fields: decoding just calls Read, and encoding forwards the
 * serial number to AbstractLabguardTransmitterCommand.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetTransmitterStatusReq : AbstractLabguardTransmitterCommand
    {
        public GetTransmitterStatusReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetTransmitterStatusReq(short _commandId, uint serialNumber)
            : base(_commandId, serialNumber)
        {
        }
    }
}
