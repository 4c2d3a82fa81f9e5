/*
 * Command that cancels an earlier one; its only own field is the 16-bit id of the command to
 * cancel, read from a payload or set when building.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class CancelCommand : AbstractCommand
    {
        public BinInt16 CommandCancelledId { get; set; }

        public CancelCommand(byte[] payload)
        {
            CommandCancelledId = new BinInt16();
            
            Register(CommandCancelledId);
            
            Read(payload);
        }
        public CancelCommand(short cmdId, short commandCancelledId) : base(cmdId)
        {
            CommandCancelledId = new BinInt16(commandCancelledId);

            Register(CommandCancelledId);
        }
    }
}
