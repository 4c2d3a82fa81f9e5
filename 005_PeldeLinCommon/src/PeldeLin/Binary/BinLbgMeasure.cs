/*
 * Pairs a timestamp with a float value as one AbstractBin record whose parts are registered
 * timestamp first and value second. Each constructor builds or takes the two parts and registers
 * them, and the payload constructor then fills them with Read.
 */
using System;

using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Binary
{
    public class BinLbgMeasure : AbstractBin
    {
        public BinTimestamp TimeStamp { get; set; }
        public BinLbg3Float Lbg3Float { get; set; }

        public BinLbgMeasure()
        {
            TimeStamp = new BinTimestamp();
            Lbg3Float = new BinLbg3Float();

            Register(new IBinReadableWritable[] { TimeStamp, Lbg3Float });
        }

        public BinLbgMeasure(byte[] payload)
        {
            TimeStamp = new BinTimestamp();
            Lbg3Float = new BinLbg3Float();

            Register(new IBinReadableWritable[] { TimeStamp, Lbg3Float });
            // Read runs after Register, so the parts just registered are the ones filled from the
            // payload.
            Read(payload);
        }

        public BinLbgMeasure(DateTime date, float value)
        {
            TimeStamp = new BinTimestamp(date);
            Lbg3Float = new BinLbg3Float(value);

            Register(new IBinReadableWritable[] { TimeStamp, Lbg3Float });
        }

        public BinLbgMeasure(BinTimestamp _timeStamp, BinLbg3Float _value)
        {
            // Keeps the passed objects themselves rather than new ones, so later changes to them
            // show in this record.
            Lbg3Float = _value;
            TimeStamp = _timeStamp;

            Register(new IBinReadableWritable[] { TimeStamp, Lbg3Float });
        }

        public BinLbgMeasure(DateTime _timeStamp, BinLbg3Float _value)
        {
            // Only the value object is shared with the caller here; the timestamp is a new wrapper
            // built from the DateTime.
            TimeStamp = new BinTimestamp(_timeStamp);
            Lbg3Float = _value;

            Register(new IBinReadableWritable[] { TimeStamp, Lbg3Float });
        }

        public override string ToString()
        {
            return "Value : " + Lbg3Float.FloatValue + " - Date : " + TimeStamp.Value;
        }
    }
}
