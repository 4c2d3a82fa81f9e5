using System.Collections.Generic;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// All the measuring points progam have the same interface (ready to be replaced by dynamic).
    /// </summary>
    public interface IMeasuringPointProgram
    {
        /// <summary>
        /// 1 : normal and alarm, 2 : alarm 2 values.
        /// </summary>
        byte Index { get; }

        /// <summary>
        /// Normal and alarms limits.
        /// </summary>
        List<IThreshold> Thresholds { get; }
    }
}
