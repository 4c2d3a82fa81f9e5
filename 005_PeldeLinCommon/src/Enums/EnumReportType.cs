/*
 * Report categories numbered 1 to 6; no member has the default value 0.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportType : byte
    {
        Monitoring = 1,
        Device = 2,

        Measures = 3,

        Customer = 4,

        AuditTrail = 5,

        FoodCheck = 6
    }
}
