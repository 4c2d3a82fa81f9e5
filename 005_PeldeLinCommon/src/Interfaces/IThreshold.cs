/*
 * Read-only contract for a threshold: a decimal Value, an IsHigh direction flag, criticality,
 * durations in seconds and minutes, and IsDeleted, IsNew and NeedCommand state flags.
 */
using System;

namespace PeldeLin.Common.Interfaces
{
    public interface IThreshold
    {
        int Id { get; }
        decimal Value { get; }
        byte Type { get; }
        bool IsHigh { get; }
        short TempoSecondes { get; }
        bool IsCritical { get; }
        short TimeSlotMinutes { get; }
        bool IsDeleted { get; }
        bool IsNew { get; }
        bool NeedCommand { get; }

        /// <summary>
        /// Null si pas renseigné
        /// </summary>
        byte? Program { get; }
    }
}
