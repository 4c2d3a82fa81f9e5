/*
 * Read-only analog input settings: integration level, signed 16-bit thresholds, a low-to-high
 * scale range, TimeByte threshold tempos, resolution and unit.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public interface IBinLoRaSpyUPt100_420mA01VConfig
    {
        EnumLoRaSpyIntegrationLevel IntegrationLevel { get; }
        short ThresholdLowInt16 { get; }
        short ThresholdHighInt16 { get; }
        short ScaleLowValue { get; }
        short ScaleHighValue { get; }
        TimeByte TempoThresholdLow { get; }
        TimeByte TempoThresholdHigh { get; }
        byte Resolution { get; }
        EnumLoRaSpyUnit Unit { get; }
    }
}
