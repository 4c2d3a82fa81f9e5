using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetAdjustageCertificate : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public AdjustageCertificate InputCertificate { get; set; } = new AdjustageCertificate();
    public CertificateValidity InputCertificateValidity { get; set; } = new CertificateValidity();
    public CorrectionActivation InputCorrectionActivation { get; set; } = new CorrectionActivation();
    public byte InputChannel { get; set; } = 1;
  }
}
