/*
 * Two logic-free data holders: one pairs measuring points with a SyraNix result, the other counts
 * added measures and events.
 */
using PeldeLin.Common.Models.LabguardImport;
using System.Collections.Generic;

namespace PeldeLin.Labguard.Installer.Results
{
    internal class MeasuringPointsResult
    {
        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        public List<MeasuringPoint> MeasuringPointsLabguard { get; set; }
        public SyraNixResult<DefaultResult> SyraNixResult { get; set; }



    }

    internal class MeasurinPointDataResult
    {
        public int NbMeasuresAdded { get; set; }
        public int NbEventsAdded { get; set; }

    }


}
