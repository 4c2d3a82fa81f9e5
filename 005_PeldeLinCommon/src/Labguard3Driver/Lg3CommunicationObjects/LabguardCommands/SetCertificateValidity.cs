/*
 * Holds a structured command's input: a CertificateValidity created empty, an input channel that
 * defaults to 1 and a command id, with no frame methods overridden here.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetCertificateValidity : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public CertificateValidity InputCertificateValidity { get; set; } = new CertificateValidity();
    public byte InputChannel { get; set; } = 1;
  }
}
