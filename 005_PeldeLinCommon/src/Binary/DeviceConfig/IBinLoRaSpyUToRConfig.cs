/*
 * Read-only settings: a short delay value, a high-threshold flag and a TimeByte tempo.
 */
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public interface IBinLoRaSpyUToRConfig
    {
        short TempoSecBeforeChange { get; }
        bool HasThresholdHighToR { get; }
        TimeByte TempoThresholdToR { get; }
    }
}
