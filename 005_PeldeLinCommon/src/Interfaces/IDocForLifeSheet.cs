using PeldeLin.Common.Models;
using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Document shown in a life sheet
    /// </summary>
    internal interface IDocForLifeSheet
    {
        /// <summary>
        /// This interface is internal, so it is only usable inside this assembly.
        /// </summary>
        string Name { get; set; }
        DateTime CreationDate { get; set; }
        IdAndName MetrologicalType { get; set; }
        /// <summary>
        /// Unlike IDocument.DateExpiration, this is not nullable.
        /// </summary>
        DateTime ExpirationDate { get; set; }
    }
}
