/*
 * Exposes read-only settings shared by measuring point configurations across device families. They
 * cover a server coefficient, normal and alarm logging periods, start and end conditions, a date
 * window, a unit, a product profile, links to other measuring points, uncertainty and an alarm
 * flag.
 */
using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic measuring point configuration's properties. SpyIP, SpyRF, LoRaSpy, NanoSpy, Lab'Guard
    /// </summary>
    public interface IMeasuringPointConfig : IIdAndName
    {
        /// <summary>
        /// Nullable, so a point may carry no server coefficient at all.
        /// </summary>
        double? CoeffServer { get; }
        int DataloggingPeriodSec { get; }
        int DataloggingPeriodAlarmSec { get; }
        bool EndingIsHigh { get; }
        byte EndingType { get; }
        decimal EndingValue { get; }
        short RemainingMeasures { get; }
        bool StartingIsHigh { get; }
        byte StartingType { get; }
        decimal StartingValue { get; }
        /// <summary>
        /// Both dates are nullable, so the window can be left open on either end.
        /// </summary>
        DateTime? StartDate { get; }
        DateTime? EndDate { get; }
        IIdAndName Unit { get; }
        int? ProductProfile_Id { get; }
        bool HasVirtualPoint { get; }

        /// <summary>
        /// In case of immersed measuring point.
        /// </summary>
        int? PhysicalMeasuringPoint_Id { get; }
        int? LinkedMeasuringPoint_Id { get; }
        byte? LinkedStartingValueMode { get; }
        short? LinkedStartingValuePeriod { get; }
        decimal UncertaintyValue { get; }
        byte UncertaintyType { get; }
        bool IsAlarmNotCriticalInactive { get; }
    }
}
