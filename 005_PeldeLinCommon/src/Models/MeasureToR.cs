/*
 * A dated boolean state; the parameterless constructor leaves Date at its default and State false,
 * and the other constructor sets both.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Models
{
    public class MeasureToR
    {
        public DateTime Date { get; set; }

        public bool State { get; set; }

        public MeasureToR() { }
        public MeasureToR(DateTime date, bool state)
        {
            Date = date;
            State = state;
        }
    }
}
