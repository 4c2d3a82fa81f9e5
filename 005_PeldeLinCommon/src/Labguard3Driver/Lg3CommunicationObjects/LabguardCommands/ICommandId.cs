/*
 * Exposes a settable 32-bit command identifier for commands that carry one.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public interface ICommandId
    {
        uint CommandId { get; set; }
    }
}
