/*
 * Transmitter request with no fields of its own: decoding only calls Read, and encoding hands the
 * serial number to the base.
 */
using PeldeLin.Binary;


namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class GetVersionReq : AbstractLabguardTransmitterCommand
    {
        public GetVersionReq(byte[] payload) : base()
        {
            Read(payload);
        }

        public GetVersionReq(short _commandId, uint serialNumber)
            : base(_commandId, serialNumber)
        {
        }
    }
}
