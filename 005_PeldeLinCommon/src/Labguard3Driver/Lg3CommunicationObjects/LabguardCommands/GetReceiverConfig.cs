using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetReceiverConfig : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }

    public ReceiverConfiguration Configuration { get; set; } = new ReceiverConfiguration();
  }
}
