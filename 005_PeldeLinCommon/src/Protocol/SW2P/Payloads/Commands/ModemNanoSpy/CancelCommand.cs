/*
 * Wraps the 16-bit id of another command so that command can be cancelled. The payload constructor
 * parses that id, and the other constructor takes this command's own id plus the id to cancel.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class CancelCommand : AbstractCommand
    {
        public BinInt16 CommandToCancelIdShort { get; set; }

        public CancelCommand(Byte[] payload)
        {
            CommandToCancelIdShort = new BinInt16();

            Register(CommandToCancelIdShort);
            Read(payload);
        }

        public CancelCommand(Int16 cmdIdShort, Int16 commandToCancelId)
            : base(cmdIdShort)
        {
            CommandToCancelIdShort = new BinInt16(commandToCancelId);

            Register(CommandToCancelIdShort);
        }
    }
}
