/*
 * Per-customer check statistics as plain counters: a seven-day figure, checks made with a probe,
 * and one count per weekday. Nothing here computes or checks these values.
 */
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Models
{
    public class FdckStats
    {
        public IdAndName Customer { get; set; }
        public int SevenDayComplaince { get; set; }
        public int ChecksWithProbe { get; set; }
        public int MondayChecks { get; set; }
        public int TuesdayChecks { get; set; }
        public int WednesdayChecks { get; set; }
        public int ThursdayChecks { get; set; }
        public int Fridaychecks { get; set; }
        public int SaturdayChecks { get; set; }
        public int SundayChecks { get; set; }
    }
}
