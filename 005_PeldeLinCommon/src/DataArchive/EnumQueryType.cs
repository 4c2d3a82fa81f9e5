/*
 * Query codes are grouped by operation in byte bands, where every insert code is its select code
 * plus 100 and every delete code is its select code plus 200.
 */
namespace PeldeLin.Common.DataArchive
{
    public enum EnumQueryType : byte
    {
        Select_Measures = 1,
        Select_Events = 2,
        Select_MonitoredUnitEvents = 3,
        Select_AuditTrails = 10,

        Insert_Measures = 101,
        Insert_Events = 102,
        Insert_MonitoredUnitEvents = 103,
        Insert_AuditTrails = 110,

        Delete_Measures = 201,
        Delete_Events = 202,
        Delete_MonitoredUnitEvents = 203,
        Delete_AuditTrails = 210
    }
}
