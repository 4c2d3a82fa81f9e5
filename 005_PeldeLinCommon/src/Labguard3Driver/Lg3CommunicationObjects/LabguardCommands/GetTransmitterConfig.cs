using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetTransmitterConfig : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }

    public TransmitterConfiguration Configuration { get; set; } = new TransmitterConfiguration();
  }
}
