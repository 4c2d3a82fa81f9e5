using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class GetCertificate2 : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public byte InputChannel { get; set; } = 1;
    public AdjustageCertificate OutputAdjustage { get; set; } = new AdjustageCertificate();
    public CalibrationCertificate OutputCalibration { get; set; } = new CalibrationCertificate();
    public CertificateValidity OutputCertificateValidity { get; set; } = new CertificateValidity();
    public CorrectionActivation OutputCorrectionActivation { get; set; } = new CorrectionActivation();
  }
}
