/*
 * Byte export kinds numbered 1 to 3; zero has no member.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumDistribExportType : byte
    {
        Gateway = 1,
        Park = 2,
        GeneralInfo = 3
    }
}
