/*
 * Battery levels 0 to 5, with -1 reserved for an unknown level.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum BatteryLevel
    {
        LEVEL_UNKNOW = -1,
        LEVEL_0 = 0,
        LEVEL_1 = 1,
        LEVEL_2 = 2,
        LEVEL_3 = 3,
        LEVEL_4 = 4,
        LEVEL_5 = 5,
    }
}
