namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetProbeManufacturingStatus : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }
  }
}
