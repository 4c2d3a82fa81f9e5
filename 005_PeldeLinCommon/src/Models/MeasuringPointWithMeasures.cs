/*
 * A named measuring point whose measures are read back from the last entry toward the first
 * through two separate cursors, one for values and one for dates. InitMeasureAndDate must run
 * first so that both cursors start at the end of Measures.
 */
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class MeasuringPointWithMeasures : IdAndName
    {
        public List<MeasureForExport> Measures { get; set; }

        private int IndexMeasure { get; set; }

        private int IndexDate { get; set; }

        public byte Precision { get; set; }

        public void InitMeasureAndDate()
        {
            IndexMeasure = Measures.Count - 1;
            IndexDate = Measures.Count - 1;
        }

        public string Read()
        {
            MeasureForExport measure = Measures[IndexMeasure];
            IndexMeasure--;
            return measure.Value;
        }

        public DateTime ReadDate()
        {
            // Once the date cursor has dropped below zero, DateTime.MinValue marks the end.
            if (IndexDate < 0) return DateTime.MinValue;
            MeasureForExport measure = Measures[IndexDate];
            IndexDate--;
            return measure.Date;
        }
    }
}
