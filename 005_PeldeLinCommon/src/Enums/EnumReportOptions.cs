/*
 * Report layout options; Nothing is 0, the default value.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportOptions : byte
    {
        Nothing = 0,
        Default = 1,
        Frame = 2,
        HeadAndFoot = 3
    }
}
