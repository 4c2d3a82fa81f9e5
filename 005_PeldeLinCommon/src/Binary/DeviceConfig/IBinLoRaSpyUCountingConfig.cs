/*
 * Read-only counting settings: signed 16-bit low and high thresholds, plus single-byte resolution
 * and coefficient.
 */
using PeldeLin.Binary;


namespace PeldeLin.Common.Binary.DeviceConfig
{
    public interface IBinLoRaSpyUCountingConfig
    {
        short ThresholdLowInt16 { get; }

        short ThresholdHighInt16 { get; }

        byte Resolution { get; }

        byte Coeff { get; }
    }
}
