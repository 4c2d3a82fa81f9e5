using System;

namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Utilitaires liés aux plannings horaires hebdomadaires
    /// Utilisé par les plannings utilisateur et les plannings d'alerte
    /// </summary>
    public class PlanningUtil
    {
        /// <summary>
        /// Nombre de minutes en 1h
        /// </summary>
        public const int NB_MINUTES_PER_HOUR = 60;

        /// <summary>
        /// nombre de minutes dans une journée
        /// </summary>
        public const int NB_MINUTES_PER_DAY = 1440; // 24 * 60

        /// <summary>
        /// nombre de minutes dans une semaine
        /// </summary>
        public const int NB_MINUTES_PER_WEEK = 10080; // 24 * 60 * 7

        /// <summary>
        /// Recupere la valeur de date en short ex 1er Janvier 00:16 : pour un lundi le resultat est 16 pour le jour lundi, 1440 * 1 + 0 * 60 + 16 = 1456
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns></returns>
        public static short GetValueFromDate(DateTime dt)
        {
            // DayOfWeek counts Sunday as 0, so the range is 0 (Sunday 00:00) to 10079 (Saturday
            // 23:59). That stays well inside short.
            return (short)(((int)dt.DayOfWeek * NB_MINUTES_PER_DAY) + (dt.Hour * NB_MINUTES_PER_HOUR) + dt.Minute);
        }

        /// <summary>
        /// Découpe de la donnée de début de tranche horaire extraite du short et mise en forme sous forme d'heure courte
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        public static string GetStartTime(short start)
        {
            // The day index is dropped, and only the time of day is shown. For example, 1456 gives
            // day 1 with 16 minutes left, shown as 00:16. A negative start gives a negative hour
            // or minute, and the DateTime constructor then throws.
            var day = start / NB_MINUTES_PER_DAY;

            var hhmm = start - (day * NB_MINUTES_PER_DAY);
            var hour = hhmm / NB_MINUTES_PER_HOUR;
            var minute = hhmm - (hour * NB_MINUTES_PER_HOUR);

            return new DateTime(2000, 1, 1, hour, minute, 0).ToShortTimeString();
        }

        /// <summary>
        /// Découpe de la donnée de fin de tranche horaire extraite du short et mise en forme sous forme d'heure courte
        /// </summary>
        /// <param name="end"></param>
        /// <returns></returns>
        public static string GetEndTime(short end)
        {
            string endTime = string.Empty;

            // An exact day boundary such as 1440 or 2880 is shown as 23:59 of the day that ends
            // there, not as 00:00. Zero is excluded and shows 00:00.
            if (end > 0 && end % NB_MINUTES_PER_DAY == 0)
            {
                endTime = new DateTime(2000, 1, 1, 23, 59, 0).ToShortTimeString();
            }
            else
            {
                // Any other value shows its time of day. For example, 2890 gives day 2 with 10
                // minutes left, shown as 00:10.
                var day = end / NB_MINUTES_PER_DAY;

                var hhmm = end - (day * NB_MINUTES_PER_DAY);
                var hour = hhmm / NB_MINUTES_PER_HOUR;
                var minute = hhmm - (hour * NB_MINUTES_PER_HOUR);

                endTime = new DateTime(2000, 1, 1, hour, minute, 0).ToShortTimeString();
            }
            
            return endTime;
        }
    }
}
