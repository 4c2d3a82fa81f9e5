/*
 * Holds an adjustage certificate as eight binary field objects: three coefficients, a date, an
 * error, an uncertainty, a designation number and a producer byte enum. Four constructors fill
 * these fields: empty, from decimal values, from a received payload, or from a driver
 * AdjustageCertificate. Each constructor ends in RegisterAll, so the same eight fields are passed
 * to Register. Only the payload constructor calls Read, and it does so after registration, once
 * every field object exists.
 */
namespace PeldeLin.Common.Binary
{
    using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
    using PeldeLin.Binary;
    using System;

    public class BinLbgAdjustageCertificate : AbstractBin
    {
        #region "Properties"

        public BinLbg3ExtendedFloat Coefficient0 { get; set; }

        public BinLbg3ExtendedFloat Coefficient1 { get; set; }

        public BinLbg3ExtendedFloat Coefficient2 { get; set; }

        public BinDateTime Date { get; set; }

        public BinLbg3Float Error { get; set; }

        public BinLbgDesignation Number { get; set; }

        public BinEnumByte<CertificateProducer> Producer { get; set; }

        public BinLbg3Float Uncertainty { get; set; }

        #endregion

        public BinLbgAdjustageCertificate()
        {
            this.Coefficient0 = new BinLbg3ExtendedFloat();
            this.Coefficient1 = new BinLbg3ExtendedFloat();
            this.Coefficient2 = new BinLbg3ExtendedFloat();
            this.Date = new BinDateTime();
            this.Error = new BinLbg3Float();
            this.Number = new BinLbgDesignation();
            this.Producer = new BinEnumByte<CertificateProducer>();
            this.Uncertainty = new BinLbg3Float();
            this.RegisterAll();
        }

        /// <summary>
        /// Takes the coefficients highest first (coeffX2, coeffX1, coeffX0) and maps each to the
        /// Coefficient property with the same digit. The producer is not a parameter and is always
        /// set to Manual.
        /// </summary>
        public BinLbgAdjustageCertificate(DateTime date, decimal error, decimal uncertainty, decimal coeffX2, decimal coeffX1, decimal coeffX0, String certifNumber)
        {
            this.Date = new BinDateTime(date);
            this.Error = new BinLbg3Float(error);
            this.Uncertainty = new BinLbg3Float(uncertainty);
            this.Number = new BinLbgDesignation(certifNumber);
            this.Producer = new BinEnumByte<CertificateProducer>(CertificateProducer.Manual);
            this.Coefficient2 = new BinLbg3ExtendedFloat(coeffX2);
            this.Coefficient1 = new BinLbg3ExtendedFloat(coeffX1);
            this.Coefficient0 = new BinLbg3ExtendedFloat(coeffX0);
            this.RegisterAll();
        }

        /// <summary>
        /// The fields start from their parameterless constructors and are registered before Read,
        /// so the payload is applied to objects that Register has already received.
        /// </summary>
        public BinLbgAdjustageCertificate(byte[] payload)
        {
            this.Coefficient0 = new BinLbg3ExtendedFloat();
            this.Coefficient1 = new BinLbg3ExtendedFloat();
            this.Coefficient2 = new BinLbg3ExtendedFloat();
            this.Date = new BinDateTime();
            this.Error = new BinLbg3Float();
            this.Number = new BinLbgDesignation();
            this.Producer = new BinEnumByte<CertificateProducer>();
            this.Uncertainty = new BinLbg3Float();
            this.RegisterAll();
            this.Read(payload);
        }

        /// <summary>
        /// Copies every field of the driver certificate, including its Producer. Unlike the decimal
        /// constructor, the producer is whatever the source carries rather than Manual.
        /// </summary>
        public BinLbgAdjustageCertificate(AdjustageCertificate adjustageCertificate)
        {
            this.Coefficient0 = new BinLbg3ExtendedFloat(adjustageCertificate.Coefficient0);
            this.Coefficient1 = new BinLbg3ExtendedFloat(adjustageCertificate.Coefficient1);
            this.Coefficient2 = new BinLbg3ExtendedFloat(adjustageCertificate.Coefficient2);
            this.Date = new BinDateTime(adjustageCertificate.Date);
            this.Error = new BinLbg3Float(adjustageCertificate.Error);
            this.Number = new BinLbgDesignation(adjustageCertificate.Number);
            this.Producer = new BinEnumByte<CertificateProducer>(adjustageCertificate.Producer);
            this.Uncertainty = new BinLbg3Float(adjustageCertificate.Uncertainty);
            this.RegisterAll();
        }

        private void RegisterAll()
        {
            // Register receives the coefficients first, index 0 to 2, then date, error, number,
            // producer and uncertainty. This order differs from the assignment order in the
            // decimal constructor. Every constructor shares it through this one method.
            this.Register(this.Coefficient0, this.Coefficient1, this.Coefficient2, this.Date, this.Error, this.Number, this.Producer, this.Uncertainty);
        }
    }
}
