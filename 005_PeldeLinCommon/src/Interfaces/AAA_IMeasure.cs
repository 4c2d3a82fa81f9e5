using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Serialized object with decimal value
    /// </summary>
    public interface IMeasureDecimal : IDated
    {
        /// <summary>
        /// The value, else 0 (by convention mostly).
        /// </summary>
        decimal Value { get; set; }
    }

    /// <summary>
    /// Serialized object with integer value
    /// </summary>
    public interface IMeasureInt
    {
        /// <summary>
        /// Finished UTC date
        /// </summary>
        DateTime Date { get; set; }
        /// <summary>
        /// The value, else 0 (by convention mostly).
        /// </summary>
        int Value { get; set; }
    }

    /// <summary>
    /// Serialized object with short value
    /// </summary>
    public interface IMeasureShort : IDated
    {
        /// <summary>
        /// The value, else 0 (by convention mostly).
        /// </summary>
        short Value { get; set; }
    }
}
