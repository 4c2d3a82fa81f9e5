namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetTransmitterEvent : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }
  }
}
