using System;

namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Gestion des timestamps des mesures en eeprom :
    /// chaque mesure stockée dans la station sous forme d'un timestamp (long) qu'il faut ensuite convertir avant affichage,...
    /// </summary>
    public class TimestampUtils
    {
        #region Attributes

        /// <summary>
        /// Date posix de référence pour le calcul de timestamp eeprom
        /// </summary>
        private static readonly DateTime DATE_POSIX = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Date arbitraire au delà de laquelle on ne sait plus gérer le timestamp eeprom
        /// </summary>
        private static readonly DateTime MAX_DATE_POSIX = new DateTime(2038, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Value of one year in second
        /// </summary>
        public const int OneYearInSecond = 31536000;

        #endregion Attributes

        #region functions

        /// <summary>
        /// Recupere le timestamp courant
        /// </summary>
        /// <returns></returns>
        public static uint GetCurrentTimestamp()
        {
            // Floor truncates to the whole second. Convert.ToUInt32 alone would round to the
            // nearest value.
            return Convert.ToUInt32(Math.Floor((DateTime.UtcNow - DATE_POSIX).TotalSeconds));
        }

        /// <summary>
        /// Recupere le timestamp à partir d'une date DateTime
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static uint GetTimestampFromDate(DateTime date)
        {
            // Dates before 1970 clamp to 0, and dates after 2038-01-01 clamp to UInt32.MaxValue.
            // The subtraction ignores Kind, so a local time is treated as UTC.
            if (date < DATE_POSIX)
                return 0;

            if (date > MAX_DATE_POSIX)
                return UInt32.MaxValue;

            // Not floored, so a fractional second rounds to the nearest value, with ties to even.
            return Convert.ToUInt32((date - DATE_POSIX).TotalSeconds);
        }

        /// <summary>
        /// Recupere la date DateTime à partir d'un timestamp
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static DateTime GetDateFromTimestamp(uint ts)
        {
            // The result always has Kind Utc.
            return DATE_POSIX.AddSeconds(ts);
        }

        #endregion functions
    }
}
