using PeldeLin.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Fonctions utilitaires pour gestion des timezones un peu globalement
    /// </summary>
    public static class TimeZoneUtils
    {
        #region Attributes

        /// <summary>
        /// Liste des timezones du systeme
        /// </summary>
        private static List<IdStringAndName> _zones;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Liste des timeZones du système
        /// </summary>
        public static List<IdStringAndName> Zones
        {
            get
            {
                // Built on first access and then reused, so time zones added to the system later
                // are not listed. Every caller shares this same list, so a change made by one
                // caller is seen by all.
                if (_zones == null)
                {
                    _zones = TimeZoneInfo.GetSystemTimeZones().Select(tzi => new IdStringAndName { Id = tzi.Id, Name = tzi.DisplayName}).ToList();
                }
                return _zones;
            }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// convert date data from UTC to specified timezone
        /// </summary>
        /// <param name="timeZoneId"></param>
        /// <param name="utc"></param>
        /// <returns></returns>
        public static DateTime FromUtc(String timeZoneId, DateTime utc)
        {
            try
            {
                // Any failure, such as an unknown or null id or a Local-kind input, returns the
                // input unchanged. Callers cannot tell that no conversion happened.
                return TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));
            }
            catch(Exception)
            {
                return utc;
            }
        }

        /// <summary>
        /// convert date data to UTC from specified timezone
        /// </summary>
        /// <param name="timeZoneId"></param>
        /// <param name="local"></param>
        /// <returns></returns>
        public static DateTime ToUtc(String timeZoneId, DateTime local)
        {
            try
            {
                // This also falls back to the input when the time was skipped by a daylight-saving
                // change, or when the kind does not match the zone.
                return TimeZoneInfo.ConvertTimeToUtc(local, TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));
            }
            catch(Exception)
            {
                return local;
            }
        }

        #endregion Functions
    }
}
