namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetCertificate : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public byte InputChannel { get; set; } = 1;
  }
}
