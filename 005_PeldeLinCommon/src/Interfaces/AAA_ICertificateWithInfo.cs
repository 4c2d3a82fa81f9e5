using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// For operations (Measuring point, recorder)
    /// </summary>
    public interface ICertificateWithInfo
    {
        int CustomerId { get; set; }
        string ReportTitle { get; set; }
        DateTime DateAction { get; set; }
        /// <summary>
        /// This is a byte code; the interface gives no meaning to its values.
        /// </summary>
        byte CertificateType { get; set; }

        byte[] DataBytes { get; set; }
        
        /// <summary>
        /// Implementations decide what is checked; the interface only fixes the bool result.
        /// </summary>
        bool Validate();
    }

    /// <summary>
    /// For stock (SPyRF, MiniSpyRF, Modem, etc.)
    /// </summary>
    public interface ICertificateWithInfoAndDetails : ICertificateWithInfo
    {
        string Serial { get; set; }
        byte Channel { get; set; }
        bool IsProbe { get; set; }
        decimal Uncertainty { get; set; }
        decimal Error { get; set; }
    }
}
