/*
 * Holds a structured command's input: one Certificate, created empty, an input channel that
 * defaults to 1 and a command id, with no frame methods overridden.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetCertificate : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public Certificate InputCertificate { get; set; } = new Certificate();
    public byte InputChannel { get; set; } = 1;
  }
}
