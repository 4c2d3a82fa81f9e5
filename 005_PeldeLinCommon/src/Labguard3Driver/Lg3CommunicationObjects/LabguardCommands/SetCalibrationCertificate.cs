/*
 * Holds the inputs of a structured command: a CalibrationCertificate and a CertificateValidity,
 * each created empty, plus an input channel that defaults to 1 and a command id. It overrides no
 * frame methods, so it only carries these values as properties.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
  public class SetCalibrationCertificate : CommandCommon, ICommand, ICommandId, IStructuredCommand, IHasInputChannel
  {
    public uint CommandId { get; set; }

    public CalibrationCertificate InputCertificate { get; set; } = new CalibrationCertificate();
    public CertificateValidity InputCertificateValidity { get; set; } = new CertificateValidity();
    public byte InputChannel { get; set; } = 1;
  }
}
