using PeldeLin.Binary;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    /// <summary>
    /// Binary configuration format for LoRaSpy
    /// </summary>
    public interface IBinLoRaSpyConfig : IBinObject
    {
        /// <summary>
        /// Periods use BinTimeByte, unlike the TimeByte used by the per-input interfaces.
        /// </summary>
        BinTimeByte MeasuringPeriod { get; }
        BinTimeByte TransmissionPeriod { get; }
    }
}
