/*
 * A dated integer measure for IMeasureInt; the constructor sets the date and the value together.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Models
{
    public class MeasureInt : IMeasureInt
    {
        public DateTime Date { get; set; }
        public int Value { get; set; }

        public MeasureInt(DateTime date, int value)
        {
            Date = date;
            Value = value;
        }
    }
}
