using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class ModeManual : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public byte InputChannel { get; set; } = 1;
    public Measurement OutputCorrected { get; set; } = new Measurement();
  }
}
