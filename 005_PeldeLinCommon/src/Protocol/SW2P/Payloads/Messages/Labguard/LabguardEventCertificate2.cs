/*
 * Carries a probe's certificate as separate adjustment, calibration and validity blocks, plus an
 * activation flag and the probe's 32-bit serial, instead of the single BinLbgCertificate
 * aggregate. The value constructor converts driver objects and passes the receiver and transmitter
 * serials to MessageLabguard. The byte constructor default-builds the fields, registers them, then
 * reads.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{

    public class LabguardEventCertificate2 : MessageLabguard
    {
        public BinLbgAdjustageCertificate Adjustage { get; set; }
        public BinLbgCalibrationCertificate Calibration { get; set; }
        public BinLbgCertificateValidity CertificateValidity { get; set; }
        /// <summary>
        /// In the value constructor this is filled from the correctionActivation argument.
        /// </summary>
        public BinBoolean CertificateActivation { get; set; }
        public BinUInt32 ProbeSerialNumber { get; set; }

        /// <summary>
        /// This parameterless form leaves the receiver and transmitter serials to the base class's
        /// parameterless constructor.
        /// </summary>
        public LabguardEventCertificate2()
        {
            Adjustage = new BinLbgAdjustageCertificate();
            Calibration = new BinLbgCalibrationCertificate();
            CertificateValidity = new BinLbgCertificateValidity();
            CertificateActivation = new BinBoolean();
            ProbeSerialNumber = new BinUInt32();

            RegisterAll();
        }

        public LabguardEventCertificate2(uint serialReceiver, uint serialTransmitter, uint probeSerialNumber, AdjustageCertificate adjustageCertificate, CalibrationCertificate calibrationCertificate, CertificateValidity certificateValidity, bool correctionActivation) : base(serialReceiver, serialTransmitter)
        {

            Adjustage = new BinLbgAdjustageCertificate(adjustageCertificate);
            Calibration = new BinLbgCalibrationCertificate(calibrationCertificate);
            CertificateValidity = new BinLbgCertificateValidity(certificateValidity);
            CertificateActivation = new BinBoolean(correctionActivation);
            ProbeSerialNumber = new BinUInt32(probeSerialNumber);

            RegisterAll();
        }

        public LabguardEventCertificate2(byte[] data)
        {
            Adjustage = new BinLbgAdjustageCertificate();
            Calibration = new BinLbgCalibrationCertificate();
            CertificateValidity = new BinLbgCertificateValidity();
            CertificateActivation = new BinBoolean();
            ProbeSerialNumber = new BinUInt32();

            RegisterAll();

            // Read runs only after all five fields exist and are registered.
            Read(data);
        }

        private void RegisterAll()
        {
            // Fixes the order Adjustage, Calibration, CertificateValidity, CertificateActivation,
            // ProbeSerialNumber for every constructor.
            Register(Adjustage, Calibration, CertificateValidity, CertificateActivation, ProbeSerialNumber);
        }
    }
}
