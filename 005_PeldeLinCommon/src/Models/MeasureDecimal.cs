/*
 * A dated decimal measure that supports .NET ISerializable. GetObjectData writes Date and Value
 * under the keys "Date" and "Value", and the protected constructor reads the same keys back, so
 * the key names and types on the two sides must stay in step.
 */
using PeldeLin.Common.Interfaces;
using System;
using System.Runtime.Serialization;

namespace PeldeLin.Common.Models
{
    [Serializable]
    public class MeasureDecimal : IMeasureDecimal, ISerializable
    {
        public DateTime Date { get; set; }
        public decimal Value { get; set; }

        /// <summary>
        /// With this constructor, Date stays at default(DateTime) and Value at zero until they are
        /// assigned.
        /// </summary>
        public MeasureDecimal()
        {

        }

        // Deserialization function.
        protected MeasureDecimal(SerializationInfo serializationInfo,
            StreamingContext streamingContext)
        {
            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }
            // Each cast must match the type passed to GetValue; a key missing from the stream
            // makes GetValue throw SerializationException.
            Date = (DateTime)serializationInfo.GetValue("Date", typeof(DateTime));
            Value = (decimal)serializationInfo.GetValue("Value", typeof(decimal));
        }

        public MeasureDecimal(DateTime date, decimal value)
        {
            Date = date;
            Value = value;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            info.AddValue("Date", Date);
            info.AddValue("Value", Value);
        }
    }
}
