/*
 * Kinds of uncertainty function, numbered from 1, so 0 has no member.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumUncertaintyFunction : byte
    {
        Fix = 0x01,
        ByStage = 0x02,
        Square = 0x03
    }
}
