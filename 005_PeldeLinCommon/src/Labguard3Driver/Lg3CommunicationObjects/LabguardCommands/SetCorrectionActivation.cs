/*
 * Holds a structured command's input: a CorrectionActivation created empty, an input channel that
 * defaults to 1 and a command id, with no frame methods overridden.
 */
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetCorrectionActivation : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public CorrectionActivation InputCorrectionActivation { get; set; } = new CorrectionActivation();
    public byte InputChannel { get; set; } = 1;
  }
}
