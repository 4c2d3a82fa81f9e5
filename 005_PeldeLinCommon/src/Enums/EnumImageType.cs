/*
 * Byte image formats, with NoImage at zero for an unset value.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumImageType : byte
    {
        NoImage = 0,
        Png = 1,
        Jpg = 2,
        Gif = 3
    }
}
