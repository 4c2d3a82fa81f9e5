/*
 * Holds a structured command's ReceiverConfiguration, created empty, and its command id, with no
 * frame methods overridden.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetReceiverConfig : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }

    public ReceiverConfiguration InputConfiguration { get; set; } = new ReceiverConfiguration();
  }
}
