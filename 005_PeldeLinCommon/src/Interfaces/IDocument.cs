using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic document's properties
    /// </summary>
    public interface IDocument : IIdAndName
    {
        /// <summary>
        /// The document extension (.docx, .jpg,...).
        /// </summary>
        string Extension { get; set; }

        /// <summary>
        /// Date of the document creation in the application.
        /// </summary>
        DateTime DateCreation { get; set; }

        /// <summary>
        /// The expiration date.
        /// </summary>
        DateTime? DateExpiration { get; set; }

        /// <summary>
        /// The document size in kilo octets.
        /// </summary>
        short SizeKo { get; set; }

        /// <summary>
        /// Type of document (technical documents, metrological certificates, etc).
        /// </summary>
        byte Type { get; set; }

        /// <summary>
        /// The document has been read.
        /// </summary>
        bool IsRead { get; set; }

        /// <summary>
        /// Document visible for customers.
        /// </summary>
        bool IsForCustomer { get; }

        /// <summary>
        /// The user who first read the document.
        /// </summary>
        int? ReadFirstUser_Id { get; set; }

        /// <summary>
        /// The document signature
        /// </summary>
        byte SignatureStatus { get; }
    }
}
