/*
 * How often a report runs. The weekly variants occupy 10 to 17, and WeeklyFromMonday 11 through
 * WeeklyFromSunday 17 equal the values in EnumReportFrequencyDay.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportFrequency : byte
    {
        Unknown = 0,
        Daily = 1,

        Weekly = 10,
        WeeklyFromMonday = 11,
        WeeklyFromTuesday = 12,
        WeeklyFromWednesday = 13,
        WeeklyFromThursday = 14,
        WeeklyFromFriday = 15,
        WeeklyFromSaturday = 16,
        WeeklyFromSunday = 17,

        Monthly = 20,
        Yearly = 30,

        Manual = 200
    }
}
