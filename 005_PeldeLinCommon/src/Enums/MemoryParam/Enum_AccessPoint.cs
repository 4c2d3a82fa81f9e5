/*
 * Gives four access point settings fixed, consecutive integer codes from 1330 to 1333.
 */
namespace PeldeLin.Common.Enums.MemoryParam
{
    public enum Enum_AccessPoint
    {
        IAW = 1330,
        EmptyingFreq = 1331,
        EmptyingHour = 1332,
        EmptyingMin = 1333

    }
}
