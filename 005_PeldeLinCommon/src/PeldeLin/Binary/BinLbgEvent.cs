/*
 * Describes an event as three fields in a fixed order: an enum type byte, a 32-bit detail and a
 * timestamp. Every constructor registers these fields with the AbstractBin base in the same order,
 * whether it builds the event from values or parses it from a payload.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Utils;
using System;
using System.Linq;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Event from transmitter or probe
    /// </summary>
    public class BinLbgEvent : AbstractBin
    {
        public BinEnumByte<EventType> EventType { get; set; }
        public BinUInt32 Detail { get; set; }
        public BinTimestamp Timestamp { get; set; }

        public BinLbgEvent()
            : base()
        {
            EventType = new BinEnumByte<EventType>();
            Detail = new BinUInt32();
            Timestamp = new BinTimestamp();

            Register(EventType, Detail, Timestamp);
        }

        public BinLbgEvent(byte[] payload)
            : base()
        {
            EventType = new BinEnumByte<EventType>();
            Detail = new BinUInt32();
            Timestamp = new BinTimestamp();

            Register(EventType, Detail, Timestamp);

            // Read runs only after Register, so the three fields are listed by the time the
            // payload is parsed.
            Read(payload);
        }

        public BinLbgEvent(BinEnumByte<EventType> eventType, uint detail, DateTime date)
            : base()
        {
            // The given BinEnumByte instance is stored as it is, not rebuilt from its value.
            EventType = eventType;
            Detail = new BinUInt32(detail);
            Timestamp = new BinTimestamp(date);

            Register(EventType, Detail, Timestamp);
        }

        public BinLbgEvent(EventType eventType, uint detail, DateTime date)
            : base()
        {
            EventType = new BinEnumByte<EventType>(eventType);
            Detail = new BinUInt32(detail);
            Timestamp = new BinTimestamp(date);

            Register(EventType, Detail, Timestamp);
        }
    }
}
