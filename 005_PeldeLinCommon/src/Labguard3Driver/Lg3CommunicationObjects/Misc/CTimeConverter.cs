/*
 * Converts between DateTime and 32-bit Unix seconds. DateTime.MinValue encodes as 0, and decoding
 * always returns a UTC DateTime.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.Misc
{
    public static class CTimeConverter
    {
        public static DateTime ConvertCTime(uint timet)
        {
            // Seconds are scaled to 100 ns file-time ticks, and the tick count from 1601 to 1970
            // is added so FromFileTimeUtc lands on the Unix epoch.
            return DateTime.FromFileTimeUtc((long)10000000 * timet + 116444736000000000);
        }

        public static uint ConvertToCTime(DateTime dateTime)
        {
            if (dateTime.CompareTo(DateTime.MinValue) == 0)
                return 0;

            DateTime startTime = new DateTime(1970, 1, 1);
            return (uint)((dateTime - startTime).TotalSeconds);
        }
    }
}
