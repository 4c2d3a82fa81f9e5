/*
 * Where a report goes: Documents is 0, the default value, and Email is 1.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportOutput : byte
    {
        Documents = 0,
        Email = 1
    }
}
