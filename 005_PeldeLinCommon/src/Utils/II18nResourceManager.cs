using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace PeldeLin.Common.Utils
{
    public interface II18nResourceManager
    {
        /// <summary>
        /// Utilise la culture courante (Thread.CurrentThread.CurrentCulture.Name), utilise la méthode Utils.FindBestCulture
        /// </summary>
        string GetString(string key);
        string GetString(string key, CultureInfo culture);
        List<string> GetAllKeys();
        Dictionary<string, string> GetAll(CultureInfo culture);

        /// <summary>
        /// withClean defaults to false, so callers must pass true explicitly to request cleaning.
        /// </summary>
        void ReleaseAllResources(bool withClean = false);
    }
}
