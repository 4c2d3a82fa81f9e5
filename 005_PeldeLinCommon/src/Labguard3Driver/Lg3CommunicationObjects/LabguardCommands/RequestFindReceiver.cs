namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class RequestFindReceiver : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }
  }
}
