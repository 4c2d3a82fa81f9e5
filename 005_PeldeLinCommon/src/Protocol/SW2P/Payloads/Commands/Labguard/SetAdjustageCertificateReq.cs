/*
 * Probe request carrying an adjustage certificate, a validity block and a correction-activation
 * flag. The payload constructor registers empty instances and reads the payload. The value
 * constructor builds the certificate from a date, error, uncertainty, three coefficients and a
 * certificate number, and leaves the validity block default.
 */
using System;

using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class SetAdjustageCertificateReq : AbstractLabguardProbeCommand
    {
        public BinLbgAdjustageCertificate Calibration { get; set; }
        public BinBoolean CorrectionActivation { get; set; }
        public BinLbgCertificateValidity CertificateValidity { get; set; }

        public SetAdjustageCertificateReq(byte[] payload) : base()
        {
            Calibration = new BinLbgAdjustageCertificate();
            CorrectionActivation = new BinBoolean();
            CertificateValidity = new BinLbgCertificateValidity();

            // The registration order is Calibration, CertificateValidity, CorrectionActivation,
            // which differs from the declaration order; both constructors must keep it.
            Register(Calibration, CertificateValidity, CorrectionActivation);
            Read(payload);
        }

        public SetAdjustageCertificateReq(short _commandId, uint deviceSerialNumber, byte channel, DateTime date,
                                          decimal error, decimal uncertainty, decimal coeffX2, decimal coeffX1, decimal coeffX0,
                                          String certifNumber, bool certificateActivate)
            : base(_commandId, deviceSerialNumber, channel)
        {
            Calibration = new BinLbgAdjustageCertificate(date, error, uncertainty, coeffX2,
                                        coeffX1, coeffX0, certifNumber);
            // Validity is always default-constructed on encode, because no parameter feeds it.
            CertificateValidity = new BinLbgCertificateValidity();
            CorrectionActivation = new BinBoolean(certificateActivate);

            Register(Calibration, CertificateValidity, CorrectionActivation);
        }
    }
}
