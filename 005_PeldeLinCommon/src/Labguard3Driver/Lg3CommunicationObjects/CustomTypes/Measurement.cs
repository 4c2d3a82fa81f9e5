/*
 * One logged reading: a UTC-labelled date, its acquisition origin, a status flag and an Lg3Float
 * value. ToString gives date;origin;value;status, and the date starts from CTimeConverter applied
 * to zero.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class Measurement : ICustomType
    {
        [NonSerialized]
        public const int Size = 56;

        private DateTime date = CTimeConverter.ConvertCTime(timet: 0);

        public DateTime Date
        {
            get => date;

            set
            {
                date = value;
                date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }

        public AcquisitionOrigin Origin { get; set; }

        public bool Status { get; set; }

        public Lg3Float Value { get; set; }

        public string ToString()
        {
            // The value prints with its own Point decimals, so 21.5 appears as 21.500.
            return Date.ToString() + ";" + Origin.ToString() + ";" + Value.ToString() + ";" + Status.ToString();
        }
    }
}
