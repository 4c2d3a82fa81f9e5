/*
 * Report file format: PDF is 1 and CSV is 2; no member has 0.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportFormat : byte
    {
        Pdf = 1,
        Csv = 2
    }
}
