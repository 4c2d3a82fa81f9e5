/*
 * Looks up localized strings in the WPF application resources and falls back to the key itself
 * when no resource exists.
 */
using System.Windows;

namespace PeldeLin.Labguard.Installer
{
    internal static class I18N
    {
        internal static string Get(string key)
        {
            string str = (string)Application.Current.TryFindResource(key);
            if (str == null)
                str = key;
            return str;
        }

        internal static string Get(string key, string arg)
        {
            string str = (string)Application.Current.TryFindResource(key);
            if (str == null)
                str = key;
            // Placeholders are swapped by plain text replacement rather than string.Format, so
            // other braces need no escaping, and a null arg removes the {0} token.
            return str.Replace("{0}", arg);
        }

        internal static string Get(string key, string arg, string arg2)
        {
            string str = (string)Application.Current.TryFindResource(key);
            if (str == null)
                str = key;
            return str.Replace("{0}", arg).Replace("{1}", arg2);
        }
    }
}
