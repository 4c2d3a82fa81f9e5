/*
 * What a report covers. Batches 5 and the values 20 to 24 equal the matching Pdf_ values in
 * EnumReportDataType; AuditTrail does not.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportTarget : byte
    {
        AllMonitoringUnit = 1,
        OneMonitoringUnit = 2,

        Batches = 5,

        AuditTrail = 6,

        AllDevices = 20,
        OneDevice = 21,
        AllUsers = 22,
        OneUser = 23,
        Groups = 24,
    }
}
