/*
 * Groups, for one probe serial number, the Adjustage, correction activation, calibration and
 * certificate validity data, each paired with a read-only counterpart, plus a date. Each object
 * member starts as a new instance, so none is null after construction.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

using System;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands {
    public class EventCertificate2 : CommandCommon, ICommand, IStructuredCommand {
        public uint ProbeSerialNumber { get; set; }
        public AdjustageCertificate Adjustage { get; set; } = new AdjustageCertificate();
        public AdjustageReadOnly AdjustageReadOnly { get; set; } = new AdjustageReadOnly();
        public CorrectionActivation CorrectionActivation { get; set; } = new CorrectionActivation();
        public CorrectionActivationReadOnly CorrectionActivationReadOnly { get; set; } = new CorrectionActivationReadOnly();
        public CalibrationCertificate Calibration { get; set; } = new CalibrationCertificate();
        public CalibrationReadOnly CalibrationReadOnly { get; set; } = new CalibrationReadOnly();
        public CertificateValidity CertificateValidity { get; set; } = new CertificateValidity();
        public CertificateValidityReadOnly CertificateValidityReadOnly { get; set; } = new CertificateValidityReadOnly();
        /// <summary>
        /// Starts at the date for a CTime value of 0 until a caller sets it.
        /// </summary>
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(0);
    }
}
