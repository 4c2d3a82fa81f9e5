/*
 * A dated measure whose value is already held as text for export.
 */
using System;


namespace PeldeLin.Common.Models
{
    public class MeasureForExport
    {
        public DateTime Date { get; set; }

        public string Value { get; set; }
    }
}
