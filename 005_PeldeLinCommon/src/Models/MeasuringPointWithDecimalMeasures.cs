/*
 * A named measuring point together with its list of decimal measures.
 */
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class MeasuringPointWithDecimalMeasures : IdAndName
    {
        public List<MeasureDecimal> Measures { get; set; }
    }
}
