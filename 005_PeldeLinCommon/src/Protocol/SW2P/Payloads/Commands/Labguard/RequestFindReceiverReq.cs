/*
 * Transmitter request adding no fields: the payload constructor only calls Read, and the other
 * constructor forwards the serial number to AbstractLabguardTransmitterCommand.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class RequestFindReceiverReq : AbstractLabguardTransmitterCommand
    {
        public RequestFindReceiverReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public RequestFindReceiverReq(short _commandId, uint serialNumber)
            : base(_commandId, serialNumber)
        {
        }
    }
}
