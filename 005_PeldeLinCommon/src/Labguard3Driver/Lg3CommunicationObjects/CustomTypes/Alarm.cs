/*
 * Holds one alarm record (id, date tagged as UTC, origin event type, status flag and value) and
 * renders it as a single semicolon-separated line.
 */
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class Alarm: ICustomType
    {
        private DateTime date;
        public const int Size = 66;

        public DateTime Date
        {
            get { return date; }
            // SpecifyKind relabels the value as UTC without shifting its clock time, so a local
            // 14:00 stays 14:00.
            set { date = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
        }
        public byte Id { get; set; }

        public EventType Origin { get; set; }
        public bool Status { get; set; }
        public Lg3Float Value { get; set; }

        public string ToString()
        {
            return Id.ToString() + ";" + Date.ToString() + ";" + Origin.ToString() + ";" + Value.ToString() + ";" + Status.ToString();
        }
    }
}
