namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetProductManufacturingStatus : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }
  }
}
