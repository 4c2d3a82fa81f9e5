namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetProbeEvents : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }
  }
}
