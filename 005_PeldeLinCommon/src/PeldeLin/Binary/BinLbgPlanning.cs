/*
 * Holds a weekly schedule as a 7 by 24 grid of per-hour program numbers and maps it to 168 bytes,
 * one per hour, day after day. The time-slot constructor turns local slots into that grid shifted
 * to UTC. FromBin and ToBin copy the grid to and from the buffer.
 */
using System;
using System.Linq;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Binary
{
    public class BinLbgPlanning : IBinReadableWritable
    {
        /// <summary>
        /// 7 days of 24 hours, one byte each.
        /// </summary>
        private const int LENGTH = 168;

        public int[][] Value { get; set; }

         public BinLbgPlanning()
        {
            InitDefault(1);
        }

        public BinLbgPlanning(System.Collections.Generic.IEnumerable<ITimeSlot> localTimeSlots, Func<DateTime, DateTime> dateFromUtc)
        {
            // With no slots the result is the all-1 default; once slots exist, every hour not
            // covered by an active slot stays 0.
            if (localTimeSlots == null || !localTimeSlots.Any())
            {
                InitDefault(1);
                return;
            }

            InitDefault(0); // all station forced off

            var date = DateTime.UtcNow;
            var localDate = dateFromUtc(date);
            // UTC minus local time, rounded to whole hours by Convert.ToInt32; a local zone two
            // hours ahead of UTC gives -2.
            var timeDiff = Convert.ToInt32((date - localDate).TotalHours); // hours difference between UTC (lbg) and local time
            foreach (var timeSlot in localTimeSlots)
            {
                if (!timeSlot.Active)
                {
                    continue;
                }

                var start = timeSlot.Start;
                // Slot bounds are rounded to the nearest full hour in minutes: a remainder above
                // 30 rounds up and 30 or less rounds down, so 95 becomes 120 and 90 becomes 60.
                var resteStart = start % 60;
                if (resteStart != 0)
                {
                    if (resteStart > 30)
                    {
                        start = (short)(start + (60 - resteStart));
                    }
                    else
                    {
                        start = (short)(start - resteStart);
                    }
                }

                var end = timeSlot.End;
                var resteEnd = end % 60;
                if (resteEnd != 0)
                {
                    if (resteEnd > 30)
                    {
                        end = (short)(end + (60 - resteEnd));
                    }
                    else
                    {
                        end = (short)(end - resteEnd);
                    }
                }

                start /= 60;
                end /= 60;
                start = (short)(start + timeDiff);
                end = (short)(end + timeDiff);
                // An hour moved before the start of the week is wrapped by 168; start 1 with
                // timeDiff -2 gives -1, then 167, which is day 6, hour 23.
                if (start < 0)
                {
                    start += LENGTH;
                    end += LENGTH;
                }

                for (var i = start; i < end; i++)
                {
                    // Modulo 7 wraps hours past the end of the week back to the first day; hour
                    // 168 becomes day 0, hour 0.
                    var day = (i / 24) % 7;
                    var hour = i % 24;
                    // Program 3 is written as 1, programs up to 2 as their value plus one, and any
                    // other program leaves the hour at 0.
                    if (timeSlot.Program == 3)
                    {
                        //on force a 1 pour LBG pour le programme 3
                        Value[day][hour] = 1;
                    }
                    else if (timeSlot.Program <= 2)
                    {
                        Value[day][hour] = timeSlot.Program + 1;
                    }
                }
            }
        }

        public BinLbgPlanning(int[][] planning)
        {
            Value = planning;
        }

        private void InitDefault(byte programLbg)
        {
            Value = new int[7][];
            for (var i = 0; i < 7; i++)
            {
                Value[i] = new int[24];
                for (var j = 0; j < 24; j++)
                {
                    Value[i][j] = programLbg;
                }
            }
        }


        public void FromBin(byte[] data, ref int offset)
        {
            Value = new int[7][];
            for (var i = 0; i < Value.Length; i++)
            {
                var dailyValues = new int[24];
                for (var j = 0; j < 24; j++)
                {
                    dailyValues[j] = data[offset + i * 24 + j];
                }

                Value[i] = dailyValues;
            }

            offset += LENGTH;
        }

        public int GetSize()
        {
            return LENGTH;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            for (var i = 0; i < Value.Length; i++)
            {
                for (var j = 0; j < Value[i].Length; j++)
                {
                    // Each int is cut to a byte, and rows are written at 24-byte steps, which
                    // matches the buffer only when each row holds 24 values.
                    data[offset + i * 24 + j] = (byte)Value[i][j];
                }
            }

            offset += LENGTH;
        }
    }
}
