/*
 * Describes a read-only Labguard measuring point configuration. It holds a measuring period in
 * seconds, a precision, high and low scale bounds, and a sequence of programs. Each program has an
 * index, an alarm switch, and high and low thresholds, with each side also carrying a delay in
 * seconds and a second threshold.
 */
using System.Collections.Generic;

namespace PeldeLin.Common.Interfaces
{
    public interface IMeasuringPointLabguardConfig
    {
        int MeasuringPeriodSecondes { get; }
        IEnumerable<IMeasuringPointLabguardProgram> Programs { get; }
        byte Precision { get; }
        decimal HighScale { get; }
        decimal LowScale { get; }
    }

    public interface IMeasuringPointLabguardProgram
    {
        byte Index { get; }
        bool IsAlarmActive { get; }
        int HighTempoSecondes { get; }
        decimal HighThresholdWithTempo { get; }
        decimal HighThreshold { get; }
        int LowTempoSecondes { get; }
        decimal LowThresholdWithTempo { get; }
        decimal LowThreshold { get; }
    }
}
