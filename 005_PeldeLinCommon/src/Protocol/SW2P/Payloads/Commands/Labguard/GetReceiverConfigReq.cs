/*
 * Receiver request that adds no fields of its own: decoding only calls Read, and encoding passes
 * the receiver serial number to AbstractLabguardReceiverCommand.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Binary;
using PeldeLin.Common.Binary.DeviceConfig;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetReceiverConfigReq : AbstractLabguardReceiverCommand
    {
        public GetReceiverConfigReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetReceiverConfigReq(short _commandId, uint serialNumber)
            : base(_commandId, serialNumber)
        {
        }
    }
}
