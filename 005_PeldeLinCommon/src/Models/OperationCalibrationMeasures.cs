/*
 * Holds a named list of export measures and reads them from last to first. InitMeasureAndDate must
 * run first to set both cursors to the final index. Read and ReadDate then step back
 * independently, and ReadDate returns DateTime.MinValue once its cursor passes the first entry.
 */
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class OperationCalibrationMeasures : IdAndName
    {
        public List<MeasureForExport> Measures { get; set; }

        int IndexMeasure { get; set; }
        int IndexDate { get; set; }
        /// <summary>
        /// Calling it again rewinds both cursors; an empty list sets them to −1.
        /// </summary>
        public void InitMeasureAndDate()
        {
            IndexMeasure = Measures.Count - 1;
            IndexDate = Measures.Count - 1;
        }
        public string Read()
        {
            MeasureForExport result = Measures[IndexMeasure];
            IndexMeasure--;

            return result.Value;
        }
        public DateTime ReadDate()
        {
            if (IndexDate < 0) { return DateTime.MinValue; }

            MeasureForExport result = Measures[IndexDate];
            IndexDate--;

            return result.Date;
        }
    }
}
