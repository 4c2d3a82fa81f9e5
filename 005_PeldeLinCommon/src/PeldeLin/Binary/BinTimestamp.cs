/*
 * A 4-byte unsigned field whose DateTime view converts to and from the stored number through
 * TimestampUtils on every get and set.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinTimestamp : BinUInt32
    {
        public DateTime DateTime
        {
            get { return TimestampUtils.GetDateFromTimestamp(this.value); }
            set { this.value = TimestampUtils.GetTimestampFromDate(value); }
        }

        public BinTimestamp() : base() { }

        public BinTimestamp(DateTime _dt) : base()
        {
            this.value = TimestampUtils.GetTimestampFromDate(_dt);
        }
    }
}
