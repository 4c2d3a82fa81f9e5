/*
 * Report data kinds, with PDF kinds below 200 and CSV kinds from 201. For monitored units and
 * batches the CSV value is the PDF value plus 200 (Pdf_Batches 5, Csv_Batches 205), but
 * Csv_Statistics is 206 while Pdf_Statistics is 26.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportDataType : byte
    {
        Unknown = 0,
        Pdf_AllMonitoredUnits = 1,
        Pdf_MonitoredUnits = 2,

        Pdf_Batches = 5,

        Pdf_AllDevices = 20,
        Pdf_Devices = 21,

        Pdf_AllUsers = 22,
        Pdf_Users = 23,
        Pdf_Groups = 24,

        Pdf_Tree = 25,
        Pdf_Statistics = 26,

        AuditTrail = 30,
        FdckControls = 70,


        Csv_AllMonitoredUnits = 201,
        Csv_MonitoredUnits = 202,

        Csv_Batches = 205,

        Csv_Statistics = 206
    }
}
