/*
 * Declares three read-only NanoSpy measuring point configuration shapes. They share alarm mode,
 * working type, stop button availability, high and low delays in minutes, an offline delay in
 * seconds and decimal thresholds. The U variant adds a probe type enum, short scale bounds, a
 * counting multiplier, a filter coefficient and a resolution. The V2 variant replaces the single
 * pair of minute delays with two pairs suffixed V1 and V2.
 */
using PeldeLin.Common.Enums;
using System;

namespace PeldeLin.Common.Interfaces
{
    public interface IMeasuringPointNanoSpyConfig
    {
        byte AlarmMode { get; }
        bool StopButtonAvailable { get; }
        /// <summary>
        /// Typed as byte, so a delay can only range from 0 to 255 minutes.
        /// </summary>
        byte TempoHighMinutes { get; }
        byte TempoLowMinutes { get; }
        /// <summary>
        /// As UInt16 the offline delay tops out at 65535 seconds, about 18.2 hours.
        /// </summary>
        UInt16 TempoOfflineSecondes { get; }

        decimal ThresholdHighDecimal { get; }
        decimal ThresholdLowDecimal { get; }

        byte WorkingType { get; }
    }

    public interface IMeasuringPointNanoSpyConfigU
    {
        // 1 - Common members 
        byte AlarmMode { get; }
        bool StopButtonAvailable { get; }
        byte TempoHighMinutes { get; }
        byte TempoLowMinutes { get; }

        /// <summary>
        /// In seconds
        /// </summary>
        UInt16 TempoOfflineSecondes { get; }
        decimal ThresholdHighDecimal { get; }
        decimal ThresholdLowDecimal { get; }

        // 2 - Specific members
        /// <summary>
        /// Type of probe
        /// </summary>
        EnumNanoSpyProbeType NanoSpyProbeType { get; }
        short HighScaleShort { get; }
        short LowScaleShort { get; }
        byte ScaleMultiplierForCountingValue { get; }
        byte ToRCoefFilterValue { get; }
        byte ResolutionValue { get; }
        byte WorkingType { get; }
    }

    public interface IMeasuringPointNanoSpyConfigV2
    {
        // 1 - Common members
        byte AlarmMode { get; }
        byte WorkingType { get; }
        bool StopButtonAvailable { get; }
        byte TempoHighMinutesV1 { get; }
        byte TempoLowMinutesV1 { get; }

        byte TempoHighMinutesV2 { get; }
        byte TempoLowMinutesV2 { get; }

        /// <summary>
        /// In seconds
        /// </summary>
        UInt16 TempoOfflineSecondes { get; }
        decimal ThresholdHighDecimal { get; }
        decimal ThresholdLowDecimal { get; }
    }
}
