/*
 * Holds a structured command's input: a ProbeConfiguration created empty, an input channel that
 * defaults to 1 and a command id that starts at a fixed non-zero value instead of 0.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetProbeConfiguration : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; } = 123654;

    public ProbeConfiguration InputConfiguration { get; set; } = new ProbeConfiguration();
    public byte InputChannel { get; set; } = 1;
  }
}
