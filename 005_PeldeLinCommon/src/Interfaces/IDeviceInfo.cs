using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic measuring device
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>
        /// The software version currently loaded on device.
        /// </summary>
        string VersionSoft { get; set; }

        /// <summary>
        /// The currently running revision (hardware).
        /// </summary>
        string VersionRevision { get; set; }

        string Model { get; set; }
        /// <summary>
        /// Nullable, so a missing reading stays distinct from a level of 0.
        /// </summary>
        byte? BatteryLevel { get; set; }
        byte? RadioLevel { get; set; }
        /// <summary>
        /// Latitude and longitude are nullable together with the mapping precision; a position of 0
        /// is a real coordinate.
        /// </summary>
        double? Latitude { get; set; }
        double? Longitude { get; set; }
        short? MappingPrecision { get; set; }

        /// <summary>
        /// The spread factor
        /// </summary>
        byte? SF { get; set; }
        DateTime? BatteryChangeDate { get; set; }
    }
}
