/*
 * A dated short measure for IMeasureShort; the constructor sets the date and the value together.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Models
{
    public class MeasureShort : IMeasureShort
    {
        public DateTime Date { get; set; }
        public short Value { get; set; }

        public MeasureShort(DateTime date, short value)
        {
            Date = date;
            Value = value;
        }
    }
}
