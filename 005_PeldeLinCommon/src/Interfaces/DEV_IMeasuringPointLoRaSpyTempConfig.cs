/*
 * Declares read-only LoRaSpy measuring point configuration views, one small interface per case.
 * They cover a transmission period in seconds, opening detection, counting resolution and
 * coefficient, short analog scale bounds with resolution, and a delay in seconds before a change.
 */
namespace PeldeLin.Common.Interfaces
{
    public interface IMeasuringPointLoRaSpyTempConfig
    {
        int TransmissionPeriodSec { get; }
    }

    public interface IMeasuringPointLoRaSpyT1Config
    {
        bool IsOpeningActive { get; }
        short OpeningTempoSecondes { get; }
        byte OpeningSensibility { get; }
    }

    public interface IMeasuringPointLoRaSpyUCountingConfig
    {
        byte Resolution { get; }
        byte Coeff { get; }
    }

    public interface IMeasuringPointLoRaSpyU420mA01VConfig
    {
        short ScaleLowValue { get; }
        short ScaleHighValue { get; }
        byte Resolution { get; }
    }

    public interface IMeasuringPointLoRaSpyUToRConfig
    {
        short TempoSecBeforeChange { get; }
    }
}
