/*
 * Loads application settings from the appSettings section of the configuration file once and
 * exposes them as read-only static properties. The static constructor runs before the first access
 * to any member, so each value is read a single time per application domain. Changes made to the
 * file while the program runs are not picked up.
 */
using System;
using System.Configuration;

namespace PeldeLin.Common.Utils
{
    public static class AppConfigUtils
    {
        /// <summary>
        /// A key absent from appSettings leaves its string property null; nothing here checks for
        /// that, so callers see null rather than an error.
        /// </summary>
        static AppConfigUtils()
        {
            ApplicationName = ConfigurationManager.AppSettings["ApplicationName"];
            ApplicationVersion = ConfigurationManager.AppSettings["ApplicationVersion"];
            ApplicationUrlBase = ConfigurationManager.AppSettings["ApplicationUrlBase"];
            SmtpServer = ConfigurationManager.AppSettings["SmtpServerLocation"];
            EmailFrom = ConfigurationManager.AppSettings["EmailFrom"];
            ObjeniousApiKey = ConfigurationManager.AppSettings["ObjeniousApiKey"];
            ObjeniousBaseUrl = ConfigurationManager.AppSettings["ObjeniousBaseUrl"];
            EwayBaseUrl = ConfigurationManager.AppSettings["EwayBaseUrl"];
            EwayTemplateAckThresholdAlarmCallUrl = ConfigurationManager.AppSettings["EwayTemplateAckThresholdAlarmCallUrl"];
            EwayTemplateAckTechnicalAlarmCallUrl = ConfigurationManager.AppSettings["EwayTemplateAckTechnicalAlarmCallUrl"];
            EwayKey = ConfigurationManager.AppSettings["EwayKey"];
            LogLevel = ConfigurationManager.AppSettings["LogLevel"];
            DispatcherAddress = ConfigurationManager.AppSettings["DispatcherAddress"];
            // Convert.ToInt32 turns a missing key into 0, but a non-numeric value throws
            // FormatException here, which surfaces as a TypeInitializationException on the first
            // use of any property of this class.
            DispatcherPort = Convert.ToInt32(ConfigurationManager.AppSettings["DispatcherPort"]);
            DispatcherClientBaseId = ConfigurationManager.AppSettings["DispatcherClientBaseId"];
            I18nDefaultLang = ConfigurationManager.AppSettings["I18nDefaultLang"];
            I18nResourceName = ConfigurationManager.AppSettings["I18nResourceName"];
            I18nResourcesPath = ConfigurationManager.AppSettings["I18nResourcesPath"];
        }

        /// <summary>
        /// Setters are private, so only the static constructor above assigns these values.
        /// </summary>
        public static String ApplicationName { get; private set; }
        public static String ApplicationVersion { get; private set; }
        public static String ApplicationUrlBase { get; private set; }
        public static String SmtpServer { get; private set; }
        public static String EmailFrom { get; private set; }
        public static String ObjeniousApiKey { get; private set; }
        public static String ObjeniousBaseUrl { get; private set; }
        public static String EwayBaseUrl { get; private set; }
        public static String EwayTemplateAckThresholdAlarmCallUrl { get; private set; }
        public static String EwayTemplateAckTechnicalAlarmCallUrl { get; private set; }
        public static String EwayKey { get; private set; }
        public static String LogLevel { get; private set; }
        public static String DispatcherAddress { get; private set; }
        /// <summary>
        /// Only DispatcherPort is parsed; every other setting is kept as the raw string.
        /// </summary>
        public static int DispatcherPort { get; private set; }
        public static String DispatcherClientBaseId { get; private set; }
        public static String I18nDefaultLang { get; private set; }
        public static String I18nResourceName { get; private set; }
        public static String I18nResourcesPath { get; private set; }

    }

}
