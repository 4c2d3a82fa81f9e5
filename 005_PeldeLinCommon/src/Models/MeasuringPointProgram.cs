/*
 * A measuring point program, identified by a byte index, that holds its list of thresholds.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class MeasuringPointProgram : IMeasuringPointProgram
    {
        public byte Index { get; set; }

        public List<IThreshold> Thresholds { get; set; }
    }
}
