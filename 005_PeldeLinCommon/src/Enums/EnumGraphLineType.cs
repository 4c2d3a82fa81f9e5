
/*
 * Byte line styles for graphs; Line is the zero default.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumGraphLineType : byte
    {
        Line = 0,
        ToR = 1,
        Counting = 2,
        ToR_OpenClose = 3,
    }
}
