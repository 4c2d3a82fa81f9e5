/*
 * Probe request carrying a calibration certificate followed by a validity block. The payload
 * constructor reads both from bytes; the value constructor builds the certificate from a date,
 * error, uncertainty and certificate number.
 */
using System;

using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class SetCalibrationCertificateReq : AbstractLabguardProbeCommand
    {
        public BinLbgCalibrationCertificate Calibration { get; set; }
        public BinLbgCertificateValidity CertificateValidity { get; set; }

        public SetCalibrationCertificateReq(byte[] payload) : base()
        {
            Calibration = new BinLbgCalibrationCertificate();
            CertificateValidity = new BinLbgCertificateValidity();

            // The certificate is registered before the validity block, in both constructors.
            Register(Calibration, CertificateValidity);
            Read(payload);
        }

        public SetCalibrationCertificateReq(short _commandId, uint serialNumberInt, byte channel, DateTime date,
                                          decimal error, decimal uncertainty, string certifNumber)
            : base(_commandId, serialNumberInt, channel)
        {
            Calibration = new BinLbgCalibrationCertificate(date, error, uncertainty, certifNumber);
            // Validity has no constructor argument, so outgoing requests always carry a
            // default-constructed block.
            CertificateValidity = new BinLbgCertificateValidity();

            Register(Calibration, CertificateValidity);
        }
    }
}
