/*
 * Command result that adds one status enum byte: the payload constructor registers it and then
 * reads, while the other constructor sets it from the given status and passes the command id to
 * the base class.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard
{
    public class StateCommandLabguard : AbstractCommandResult
    {
        public BinEnumByte<StatusCommand> Status { get; private set; }
        public StateCommandLabguard(byte[] payload)
        {
            Status = new BinEnumByte<StatusCommand>();
            Register(Status);
            Read(payload);
        }
        public StateCommandLabguard(short commandId, StatusCommand status) : base(commandId)
        {
            Status = new BinEnumByte<StatusCommand>(status);
            Register(Status);
        }
    }
}
