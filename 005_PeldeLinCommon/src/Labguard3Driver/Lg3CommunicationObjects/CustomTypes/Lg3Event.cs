/*
 * Records a timestamped device event with a type and a 32-bit detail, and formats it as text in
 * which the detail is read according to the event type.
 */
using System;
using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class Lg3Event : ICustomType
    {
        [NonSerialized]
        public const int Size = 71;

        private DateTime date;

        public DateTime Date
        {
            get => date;

            // SpecifyKind relabels the value as UTC without changing its clock time.
            set
            {
                date = value;
                date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }

        public UInt32 Detail { get; set; }

        public EventType EventType { get; set; }

        /// <summary>
        /// The date is printed in the current culture's format. MODE_CHANGED keeps only the low
        /// byte of Detail as a TransmitterMode. ON_OFF prints OFF for zero and ON otherwise, START
        /// adds nothing, and unlisted types print the raw number. For ON_OFF with Detail 1, the
        /// text ends ": ON_OFF: ON".
        /// </summary>
        public string ToString()
        {
            string res = Date + ": " + EventType;

            switch (EventType)
            {
                case EventType.MODE_CHANGED:
                    res += ": " + (TransmitterMode)(byte)Detail;
                    break;

                case EventType.PROBE_PRG_CHANGE:
                    res += ": Program " + Detail + " selected";
                    break;

                case EventType.PROBE_UPDATE:
                    res += ": Category( " + ((ProbeUpdateCategory)(int)Detail).ToString() + " )";
                    break;

                case EventType.ON_OFF:
                    res += ": " + (Detail == 0 ? "OFF" : "ON");
                    break;

                case EventType.START:
                    break;

                default:
                    res += ": " + Detail;
                    break;
            }

            return res;
        }
    }
}
