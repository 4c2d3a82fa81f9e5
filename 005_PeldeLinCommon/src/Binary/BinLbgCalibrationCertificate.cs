/*
 * Holds a calibration certificate as five binary field objects: date, error, designation number,
 * producer and uncertainty. It follows the adjustage certificate's pattern without coefficients.
 * Constructors fill the fields empty, from decimal values, from a payload or from a driver
 * CalibrationCertificate, and then RegisterAll passes them to Register.
 */
namespace PeldeLin.Common.Binary
{
    using System;
    using PeldeLin.Binary;
    using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

    public class BinLbgCalibrationCertificate : AbstractBin
    {
        #region "Properties"

        public BinDateTime Date { get; set; }

        public BinLbg3Float Error { get; set; }

        public BinLbgDesignation Number { get; set; }

        public BinEnumByte<CertificateProducer> Producer { get; set; }

        public BinLbg3Float Uncertainty { get; set; }

        #endregion

        public BinLbgCalibrationCertificate()
        {
            this.Date = new BinDateTime();
            this.Error = new BinLbg3Float();
            this.Number = new BinLbgDesignation();
            this.Producer = new BinEnumByte<CertificateProducer>();
            this.Uncertainty = new BinLbg3Float();
            this.RegisterAll();
        }

        /// <summary>
        /// Producer is fixed to Manual here; the caller supplies only the date, error, uncertainty
        /// and certificate number.
        /// </summary>
        public BinLbgCalibrationCertificate(DateTime date, decimal error, decimal uncertainty, String certifNumber)
        {
            this.Date = new BinDateTime(date);
            this.Error = new BinLbg3Float(error);
            this.Number = new BinLbgDesignation(certifNumber);
            this.Producer = new BinEnumByte<CertificateProducer>(CertificateProducer.Manual);
            this.Uncertainty = new BinLbg3Float(uncertainty);
            this.RegisterAll();
        }

        /// <summary>
        /// The fields start empty and are registered before Read, so the payload is applied to
        /// objects that Register already holds.
        /// </summary>
        public BinLbgCalibrationCertificate(byte[] payload)
        {
            this.Date = new BinDateTime();
            this.Error = new BinLbg3Float();
            this.Number = new BinLbgDesignation();
            this.Producer = new BinEnumByte<CertificateProducer>();
            this.Uncertainty = new BinLbg3Float();
            this.RegisterAll();
            this.Read(payload);
        }

        /// <summary>
        /// Producer comes from the source certificate instead of being forced to Manual.
        /// </summary>
        public BinLbgCalibrationCertificate(CalibrationCertificate calibrationCertificate)
        {
            this.Date = new BinDateTime(calibrationCertificate.Date);
            this.Error = new BinLbg3Float(calibrationCertificate.Error);
            this.Number = new BinLbgDesignation(calibrationCertificate.Number);
            this.Producer = new BinEnumByte<CertificateProducer>(calibrationCertificate.Producer);
            this.Uncertainty = new BinLbg3Float(calibrationCertificate.Uncertainty);
            this.RegisterAll();
        }

        private void RegisterAll()
        {
            // Every constructor registers the same five fields in this order, whatever order they
            // are assigned in above.
            this.Register(this.Date, this.Error, this.Number, this.Producer, this.Uncertainty);
        }
    }
}
