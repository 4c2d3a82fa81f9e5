/*
 * Translates keys into labels through a static resource manager that InitResources installs, while
 * per-app managers are registered separately and only read by GetAllForApp. Every Get overload
 * ends in TryGet. TryGet picks the culture-specific or default lookup and fills positional
 * arguments. On a missing label it calls the labelNotFound hook and returns the key wrapped in
 * exclamation marks. Enum values become keys of the form enum.{TypeName without "Enum"}.{Value},
 * and threshold names become common.threshold keys; culture and country names come from .NET's
 * CultureInfo and RegionInfo rather than from the resources.
 */
using PeldeLin.Common.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PeldeLin.Common.Utils
{
    public class I18n
    {
        /// <summary>
        /// Shared by every lookup; while it is null, TryGet echoes the key itself and reports
        /// success.
        /// </summary>
        private static II18nResourceManager manager = null;
        /// <summary>
        /// One manager per app; registering the same app again replaces the earlier manager through
        /// the indexer.
        /// </summary>
        private static Dictionary<EnumInternalApp, II18nResourceManager> appManagers = new Dictionary<EnumInternalApp, II18nResourceManager>();

        public static List<string> Langs { get; private set; }

        internal static string GetThresholdName(EnumThresholdType type, bool isHigh, bool isCritical)
        {
            // Example: a type value X with isHigh true and isCritical true looks up
            // common.threshold.X_High_Critical; with both false it looks up
            // common.threshold.X_Low.
            return I18n.Get("common.threshold." + type.ToString() + (isHigh ? "_High" : "_Low") + (isCritical ? "_Critical" : ""));
        }

        public static void InitResources(List<string> availaibleLangs, II18nResourceManager _manager)
        {
            I18n.Langs = availaibleLangs;
            I18n.manager = _manager;
        }

        public static void AddAppResources(II18nResourceManager _manager, EnumInternalApp specificApp)
        {
            I18n.appManagers[specificApp] = _manager;
        }

        public static void ReleaseRessources(bool withClean = false)
        {
            if (I18n.manager != null)
            {
                // Only the main manager is released; managers registered through AddAppResources
                // are left untouched.
                I18n.manager.ReleaseAllResources(withClean);
            }
        }

        public static string GetEnum(object t)
        {
            String translated;
            // A successful lookup wins, and without a manager that success returns the raw key. A
            // missing key also fires labelNotFound before the fallbacks: value names longer than
            // two characters are shown as-is, and shorter names or "Unknown" become the translated
            // Unknown label.
            if (TryGet(GetEnumKey(t), null, out translated, null))
            {
                return translated;
            }
            else if (t.ToString().Length > 2 && t.ToString() != "Unknown")
            {
                return t.ToString();
            }
            else
            {
                return I18n.Unknown;
            }
        }

        public static string GetEnumKey(object t)
        {
            // Replace strips every "Enum" in the type name, not just a prefix; for
            // Logger.EnumLevel.DEBUG the type name is EnumLevel, giving enum.Level.DEBUG.
            string enumName = t.GetType().Name.Replace("Enum", "");
            return String.Format("enum.{0}.{1}", enumName, t.ToString());
        }

        public static string GetEnum(object t, CultureInfo cultureInfo)
        {
            string enumName = t.GetType().Name.Replace("Enum", "");
            // Unlike the one-argument overload there is no fallback here, so a missing key comes
            // back as the !key! marker.
            return I18n.Get(String.Format("enum.{0}.{1}", enumName, t.ToString()), cultureInfo);
        }

        public static string GetCulture(string cultureCode)
        {
            // EnglishName : nomme en anglais
            // NativeName: nom dans la langue de la culture
            CultureInfo info = new CultureInfo(cultureCode);
            // An unrecognised code makes the CultureInfo constructor throw, and nothing here
            // catches it; "fr-FR" gives "français (France) / French (France)".
            return string.Format("{0} / {1}", info.NativeName, info.EnglishName);
        }

        /// <summary>
        /// Each of these properties does a fresh lookup on every read, so it follows whatever
        /// manager is currently installed.
        /// </summary>
        public static string Unknown { get => I18n.Get("common.lbl.unknown"); }
        public static string New { get => I18n.Get("common.lbl.new"); }
        public static string RightMissing { get => I18n.Get("error.right.missing"); }
        public static string ServerError { get => I18n.Get("error.server"); }
        public static string Saved { get => I18n.Get("common.msg.saved"); }
        public static string Deleted { get => I18n.Get("common.msg.deleted"); }
        public static string NotDeleted { get => I18n.Get("common.msg.notDeleted"); }
        public static string FormInvalid { get => I18n.Get("error.form.invalid"); }
        public delegate void LabelNotFoundHandler(string key);
        /// <summary>
        /// Called by TryGet with the key each time the manager returns null; leaving it null means
        /// no notification.
        /// </summary>
        public static LabelNotFoundHandler labelNotFound = null;

        public static string Get(string key)
        {
            // The cast picks the params overload with a null array, so the label skips
            // String.Format and any braces in it stay literal.
            return I18n.Get(key, (string[])null);
        }

        public static string Get(string key, params string[] args)
        {
            string translated;
            I18n.TryGet(key, null, out translated, args);
            return translated;
        }

        public static string Get(string key, CultureInfo culture)
        {
            return I18n.Get(key, culture, null);
        }
        public static string Get(string key, CultureInfo culture, params string[] args)
        {
            string translated;
            I18n.TryGet(key, culture, out translated, args);
            return translated;
        }

        public static Dictionary<string, string> GetAllForApp(EnumInternalApp app, CultureInfo culture)
        {
            II18nResourceManager appManager;
            // An unregistered app leaves appManager null, so the method returns null instead of
            // throwing.
            appManagers.TryGetValue(app, out appManager);
            return appManager?.GetAll(culture);
        }

        public static bool TryGet(string key, CultureInfo culture, out string translated, params string[] args)
        {
            // A null key yields an empty string and false without touching the manager or the
            // hook.
            if (key != null)
            {
                if (I18n.manager != null)
                {
                    if (culture != null)
                    {
                        translated = I18n.manager.GetString(key, culture);
                    }
                    else
                    {
                        translated = I18n.manager.GetString(key);
                    }
                    if (translated == null)
                    {
                        labelNotFound?.Invoke(key);
                        if (args != null)
                        {
                            // Example: missing key a.b with args {"1","2"} returns "!a.b! 1, 2"
                            // and false.
                            translated = String.Format("!{0}! {1}", key, string.Join(", ", args));
                        }
                        else
                        {
                            translated = String.Format("!{0}!", key);
                        }
                        return false;
                    }
                    if (args != null)
                    {
                        // The label's placeholders are filled here; a placeholder index beyond the
                        // number of args makes String.Format throw.
                        translated = String.Format(translated, args);
                    }
                }
                else
                {
                    // Without a manager the key is echoed and true is returned, so callers treat
                    // the key as its own translation.
                    translated = key;
                }
                return true;
            }
            translated = String.Empty;
            return false;
        }
        /// <summary>
        /// Retourne le nom anglais du pays via son code iso
        /// </summary>
        /// <param name="codeIso"></param>
        /// <returns></returns>
        public static string GetCountry(string codeIso)
        {
            string countryName = String.Empty;
            try
            {
                // Utilise les culture chargées à partir de windows, donc ne peut pas
                // nécesssairement traduit
                countryName = new RegionInfo(codeIso).EnglishName;
            }
            catch (Exception)
            {
                // Fallback: the first culture whose name ends in "-" plus the code, so code XY
                // matches a culture such as ab-XY; if none matches or RegionInfo fails again, the
                // raw code is returned.
                var culture = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(ci => ci.Name.EndsWith("-" + codeIso));
                if (culture != null)
                {
                    try
                    {
                        countryName = new RegionInfo(culture.Name).EnglishName;
                    }
                    catch (Exception)
                    {
                        countryName = codeIso;
                    }
                }
                else
                {
                    countryName = codeIso;
                }

            }
            return countryName;
        }
    }
}
