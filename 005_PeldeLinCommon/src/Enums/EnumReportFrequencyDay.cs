/*
 * Starting day of a weekly report, using the same values 11 to 17 as EnumReportFrequency, so a
 * cast between them keeps the day.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumReportFrequencyDay : byte
    {
        WeeklyFromMonday = 11,
        WeeklyFromTuesday = 12,
        WeeklyFromWednesday = 13,
        WeeklyFromThursday = 14,
        WeeklyFromFriday = 15,
        WeeklyFromSaturday = 16,
        WeeklyFromSunday = 17
    }
}
