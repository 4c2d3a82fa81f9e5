/*
 * Exposes a settable one-byte input channel for commands addressed to a channel.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public interface IHasInputChannel
    {
        byte InputChannel { get; set; }
    }
}
