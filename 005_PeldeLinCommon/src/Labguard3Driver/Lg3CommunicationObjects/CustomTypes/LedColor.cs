/*
 * Byte-sized LED colors, with 0 for no color and 1 to 8 for the colors.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum LedColor : byte
    {
        NO = 0,
        RED = 1,
        GREEN = 2,
        BLUE = 3,
        CYAN = 4,
        YELLOW = 5,
        PURPLE = 6,
        ORANGE = 7,
        WHITE = 8,
    }
}
