/*
 * Kinds of item that can be placed on a map, numbered from 1.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumMapTypeItem : byte
    {
        MonitoredUnit = 1,
        Gateway = 2,
        AlarmRelay = 3
    }
}
