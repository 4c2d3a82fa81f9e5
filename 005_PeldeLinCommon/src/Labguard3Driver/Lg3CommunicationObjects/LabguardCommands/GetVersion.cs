using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetVersion : CommandCommon, ICommand, ICommandId, IStructuredCommand
  {
    public uint CommandId { get; set; }

    public FactoryParameters Infos { get; set; } = new FactoryParameters();

    public FirmwareInfos Firmware { get; set; } = new FirmwareInfos();
  }
}
