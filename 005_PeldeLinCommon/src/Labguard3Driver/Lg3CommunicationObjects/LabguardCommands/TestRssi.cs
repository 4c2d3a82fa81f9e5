/*
 * Declares a command that adds only a settable CommandId to what CommandCommon provides.
 */
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public class TestRssi : CommandCommon, ICommand, IStructuredCommand
    {
        public uint CommandId { get; set; }
    }
}
