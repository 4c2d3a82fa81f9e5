/*
 * A dated short measure that also carries opening state: whether it is open now, whether it has
 * been opened, and an opening period in seconds, all set at once by the constructor.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Models
{
    public class MeasureShortWithOpening : IMeasureShort
    {
        public DateTime Date { get; set; }

        public short Value { get; set; }

        public bool IsOpen { get; set; }

        public bool HasBeenOpened { get; set; }

        public int OpeningPeriodSec { get; set; }

        public MeasureShortWithOpening(DateTime date, short value, bool isOpen, bool hasBeenOpened, int openingPeriodSec)
        {
            Date = date;
            Value = value;
            IsOpen = isOpen;
            HasBeenOpened = hasBeenOpened;
            OpeningPeriodSec = openingPeriodSec;
        }
    }
}
