/*
 * Holds a structured command's TransmitterConfiguration, created empty, and its command id, with
 * no frame methods overridden.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetTransmitterConfig : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }

    public TransmitterConfiguration InputConfiguration { get; set; } = new TransmitterConfiguration();
  }
}
