/*
 * Five certificate models, each holding a customer id, a report title, raw document bytes and some
 * device details, each with a Validate method that returns a single boolean. Every Validate starts
 * from true, runs all of its checks in order without returning early, and sets the flag to false
 * on any failure, so the caller learns whether the object passes but not which field failed. The
 * set of checks differs per class. The first three classes share one interface and carry Serial,
 * Channel, IsProbe, Uncertainty and Error. Quality and Gauging certificates implement another
 * interface and lack those channel and measurement fields.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Models.Certificates
{
    /// <summary>
    /// Objet certificat d'étalonnage
    /// </summary>
    public class CalibrationCertificate : ICertificateWithInfoAndDetails
    {
        /// <summary>
        /// Validate treats zero as missing. Any other value passes, negative numbers included.
        /// </summary>
        public int CustomerId { get; set; }
        public string ReportTitle { get; set; }
        public DateTime DateAction { get; set; }
        /// <summary>
        /// Validate rejects only zero here. The value is not compared with DataBytes.Length.
        /// </summary>
        public int Size { get; set; }
        public byte CertificateType { get; set; }
        public byte[] DataBytes { get; set; }
        public string Serial { get; set; }
        /// <summary>
        /// Channel zero fails validation, so only channels 1 to 255 pass for this type.
        /// </summary>
        public byte Channel { get; set; }
        public bool IsProbe { get; set; }
        public decimal Uncertainty { get; set; }
        public decimal Error { get; set; }
        public string DeviceType { get; set; }

        public bool Validate()
        {
            // Every check below runs whatever the earlier ones found. Example: CustomerId 7,
            // ReportTitle set, Size 0 and all else valid gives false through the Size check alone.
            var res = true;

            if (this.CustomerId == 0)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.ReportTitle))
            {
                res = false;
            }

            if (this.Size == 0)
            {
                res = false;
            }

            // When DataBytes is null, the ?. expression yields null, which does not equal 0, so
            // this branch is skipped and the null check below rejects it instead. An empty array
            // is rejected here.
            if (this.DataBytes?.Length == 0 || this.DataBytes == new byte[0])
            {
                res = false;
            }

            if (this.DataBytes == null)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.Serial))
            {
                res = false;
            }

            if (this.Channel == 0)
            {
                res = false;
            }

            return res;
        }

    }

    /// <summary>
    /// Objet certificat de vérification simplifié
    /// </summary>
    public class SimplifiedCheckCertificate : ICertificateWithInfoAndDetails
    {
        public int CustomerId { get; set; }
        public string ReportTitle { get; set; }
        public DateTime DateAction { get; set; }
        public int Size { get; set; }
        public byte CertificateType { get; set; }
        public byte[] DataBytes { get; set; }
        public string Serial { get; set; }
        public byte Channel { get; set; }
        public bool IsProbe { get; set; }
        public decimal Uncertainty { get; set; }
        public decimal Error { get; set; }
        public string DeviceType { get; set; }

        /// <summary>
        /// Compared with the calibration certificate, this set also rejects an unset DateAction. It
        /// accepts an empty but non-null DataBytes array, because only null is tested.
        /// </summary>
        public bool Validate()
        {
            var res = true;

            if (this.CustomerId == 0)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.ReportTitle))
            {
                res = false;
            }

            // default(DateTime) is DateTime.MinValue, the value an unassigned property keeps, so
            // this rejects objects whose date was never set.
            if (this.DateAction == default(DateTime))
            {
                res = false;
            }

            if (this.Size == 0)
            {
                res = false;
            }

            if (this.DataBytes == null)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.Serial))
            {
                res = false;
            }

            if (this.Channel == 0)
            {
                res = false;
            }

            return res;
        }

    }

    /// <summary>
    /// Objet certificat de vérification
    /// </summary>
    public class CheckCertificate : ICertificateWithInfoAndDetails
    {
        public int CustomerId { get; set; }
        public string ReportTitle { get; set; }
        public DateTime DateAction { get; set; }
        public int Size { get; set; }
        public byte CertificateType { get; set; }
        public byte[] DataBytes { get; set; }
        public string Serial { get; set; }
        public byte Channel { get; set; }
        public bool IsProbe { get; set; }
        public decimal Uncertainty { get; set; }
        public decimal Error { get; set; }
        public string DeviceType { get; set; }

        /// <summary>
        /// Serial and DateAction are not among the checks for this type.
        /// </summary>
        public bool Validate()
        {
            var res = true;

            if (this.CustomerId == 0)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.ReportTitle))
            {
                res = false;
            }

            if (this.Size == 0)
            {
                res = false;
            }

            // The || chain short-circuits, so Length is never read when DataBytes is null. Null
            // and zero-length arrays both fail here.
            if (this.DataBytes == null || this.DataBytes.Length == 0 || this.DataBytes == new byte[0])
            {
                res = false;
            }
            if (this.Channel == 0)
            {
                res = false;
            }

            return res;
        }
    }

    /// <summary>
    /// Objet certificat de qualité
    /// </summary>
    public class QualityCertificate : ICertificateWithInfo
    {
        public int CustomerId { get; set; }
        public string ReportTitle { get; set; }
        public string Serial { get; set; }
        public DateTime DateAction { get; set; }
        public int Size { get; set; }
        public byte CertificateType { get; set; }
        public byte[] DataBytes { get; set; }
        public string DeviceType { get; set; }

        /// <summary>
        /// Only customer, title, date, size and the presence of bytes are checked. Serial may be
        /// empty.
        /// </summary>
        public bool Validate()
        {
            var res = true;

            if (this.CustomerId == 0)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.ReportTitle))
            {
                res = false;
            }

            if (this.DateAction == default(DateTime))
            {
                res = false;
            }

            if (this.Size == 0)
            {
                res = false;
            }

            if (this.DataBytes == null)
            {
                res = false;
            }

            return res;
        }

    }

    /// <summary>
    /// Objet certificat de jaugeage
    /// </summary>
    public class GaugingCertificate : ICertificateWithInfo
    {
        public int CustomerId { get; set; }
        public string ReportTitle { get; set; }
        public string Serial { get; set; }
        public DateTime DateAction { get; set; }
        public byte CertificateType { get; set; }
        public byte[] DataBytes { get; set; }
        public string DeviceType { get; set; }

        /// <summary>
        /// This model has no Size property, so validation covers only the customer, title, date and
        /// non-null bytes.
        /// </summary>
        public bool Validate()
        {
            var res = true;

            if (this.CustomerId == 0)
            {
                res = false;
            }

            if (String.IsNullOrEmpty(this.ReportTitle))
            {
                res = false;
            }

            if (this.DateAction == default(DateTime))
            {
                res = false;
            }

            if (this.DataBytes == null)
            {
                res = false;
            }

            return res;
        }

    }
}
