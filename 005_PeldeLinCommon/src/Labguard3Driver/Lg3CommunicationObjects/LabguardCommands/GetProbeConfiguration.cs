using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetProbeConfiguration : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public byte InputChannel { get; set; } = 1;
    public ProbeFactoryParameters OutputFactoryParams { get; set; } = new ProbeFactoryParameters();
    public ProbeConfiguration OutputConfiguration { get; set; } = new ProbeConfiguration();
  }
}
