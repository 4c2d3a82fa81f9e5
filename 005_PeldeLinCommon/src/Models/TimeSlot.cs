/*
 * Fills the gaps in a weekly planning, counted in minutes from 0 to 10080 (seven days of 1440),
 * with inactive program-0 slots split at day boundaries, then sorts the list by start.
 * ManagePlanningHole finds the gaps before the first slot, after the last slot and between
 * neighbours, and AddPlanningHoles cuts each gap into one piece per day.
 */
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class TimeSlot : ITimeSlot
    {
        public short Start { get; set; }
        public short End { get; set; }
        public bool Active { get; set; }
        public byte Program { get; set; }

        public static void ManagePlanningHole(List<TimeSlot> planning)
        {
            List<TimeSlot> planningHole = new List<TimeSlot>();

            // Reading planning[0] throws on an empty list, and gaps are found between adjacent
            // entries, so the list must already be ordered by start.
            if (planning[0].Start != 0)
            {
                int iStart = planning[0].Start / 1440;
                AddPlanningHoles(0, iStart, 0, planning[0].Start, ref planningHole);
            }
            if (planning[planning.Count - 1].End != 10080)
            {
                // The day of the last end is taken after adding half a minute; for example, an end
                // of 8640 gives day 6, the last day.
                AddPlanningHoles((short)((double)(planning[planning.Count - 1].End + 0.5) / 1440), 6, planning[planning.Count - 1].End, 10080, ref planningHole);
            }

            ITimeSlot p1 = planning[0];
            ITimeSlot p2 = null;
            for (int i = 1; i < planning.Count; i++)
            {
                p2 = planning[i];
                if (p2.Start != p1.End)
                {
                    // This counts the day boundaries crossed by the gap; zero means one slot, for
                    // example from 600 to 900.
                    int iStart = (p2.Start / 1440) - (p1.End / 1440);
                    if (iStart == 0)
                    {
                        planningHole.Add(new TimeSlot() { Start = p1.End, End = p2.Start, Active = false, Program = 0});
                    }
                    else
                    {
                        int day = p1.End / 1440;
                        AddPlanningHoles(day, day + iStart, p1.End, p2.Start, ref planningHole);
                    }
                }
                p1 = p2;
            }

            if (planningHole.Count > 0)
            {
                planning.AddRange(planningHole);
                planning.Sort(delegate (TimeSlot slot1, TimeSlot slot2) { return slot1.Start.CompareTo(slot2.Start); });
            }
        }

        public static void AddPlanningHoles(int iStart, int iEnd, short min, short max, ref List<TimeSlot> planningHole)
        {
            for (int i = iStart; i <= iEnd; i++)
            {
                // Day i spans i*1440 to (i+1)*1440, clamped to the gap: min 1300 and max 1500 give
                // 1300–1440 and 1440–1500, and empty pieces are skipped.
                int start = i * 1440;
                int end = (i + 1) * 1440;
                if (start < min)
                    start = min;
                if (end > max)
                    end = max;

                if (start != end)
                {
                    planningHole.Add(new TimeSlot() { Start = (short)start, End = (short)end, Active = false, Program = 0});
                }

            }
        }
    }
}
