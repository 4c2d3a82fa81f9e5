/*
 * Kinds of picture attached to a monitored unit: map or picture.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumPictureType : int
    {
        MonitoredUnit_Map = 1,
        MonitoredUnit_Picture = 2
    }
}
