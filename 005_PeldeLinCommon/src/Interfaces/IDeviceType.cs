namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic device type's properties
    /// </summary>
    public interface IDeviceType
    {
        /// <summary>
        /// Id wired in DB and Json
        /// </summary>
        short Id { get; }

        /// <summary>
        /// Has a data logging period for alarm (NanoSpy, SpyRF)
        /// </summary>
        bool HasDataloggingPeriodAlarm { get; }

        /// <summary>
        /// Has a measuring period (SPyRF, LoRaSpy)
        /// </summary>
        bool HasMeasuringPeriod { get; }

        /// <summary>
        /// Is an Access point
        /// </summary>
        bool IsAccessPoint { get; }
        /// <summary>
        /// These flags are not mutually exclusive. For example, a SpyRF type answers true to both
        /// IsSpyRFDevice and IsCommDevice.
        /// </summary>
        bool IsAlarm { get; }

        /// <summary>
        /// True for all communicating device (all but Labguard)
        /// </summary>
        bool IsCommDevice { get; }
        bool IsLoRaSpyDevice { get; }

        /// <summary>
        /// True for all NanoSpy (U, T, TCount, etc.)
        /// </summary>
        bool IsNanoSpyDevice { get; }
        bool IsRecorder { get; }
        bool IsRelay { get; }

        /// <summary>
        /// Is a SpyIP 
        /// </summary>
        bool IsSpyIPDevice { get; }

        /// <summary>
        /// Is a SpyRF
        /// </summary>
        bool IsSpyRFDevice { get; }
        /// <summary>
        /// Per the IsCommDevice comment, a type with this set to true has IsCommDevice false.
        /// </summary>
        bool IsLabguardDevice { get; }
    }
}
