using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic dated object's properties
    /// </summary>
    public interface IDated
    {
        /// <summary>
        /// Finished UTC date
        /// </summary>
        DateTime Date { get; set; }
    }
}
