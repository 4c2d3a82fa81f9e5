/*
 * A dated pair of nullable short readings, one for each channel; the constructor sets only the
 * date, so both values start null.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Models
{
    public class MeasureShort2Channels : IDated
    {
        public DateTime Date { get; set; }

        public short? ValueV1 { get; set; }

        public short? ValueV2 { get; set; }

        public MeasureShort2Channels(DateTime date)
        {
            Date = date;
        }
    }
}
