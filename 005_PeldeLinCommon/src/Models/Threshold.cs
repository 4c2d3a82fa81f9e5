/*
 * A threshold setting: its value, high and critical flags, a delay in seconds and a time slot in
 * minutes, plus flags marking it deleted, new or needing a command, and an optional program
 * number.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Models
{
    public class Threshold : IThreshold
    {
        public int Id { get; set; }

        public byte Type { get; set; }
        public bool IsCritical { get; set; }
        public bool IsHigh { get; set; }

        public decimal Value { get; set; }

        public short TempoSecondes { get; set; }
        public short TimeSlotMinutes { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public bool NeedCommand { get; set; }
        public byte? Program { get; set; }
    }
}
