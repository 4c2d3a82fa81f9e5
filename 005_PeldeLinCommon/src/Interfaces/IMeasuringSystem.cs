/*
 * Adds a precision, a device type and channel, and an optional probe type to an identified, named
 * item.
 */
namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic measuring system
    /// </summary>
    public interface IMeasuringSystem : IIdAndName
    {
        byte Precision { get; }
        short DeviceType { get; }
        byte DeviceChannel { get; }
        short? ProbeType { get; }
    }
}
