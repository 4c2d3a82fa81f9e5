using System.IO;
using System.Reflection;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// Class to load data to strings.
    /// </summary>
    public static class XmlTools
    {
        /// <summary>
        /// Method to load a file to a string.
        /// </summary>
        /// <returns>Returns the file as string.</returns>
        public static string LoadXmlStringFromResourceFile(string resourceFile)
        {
            // resourceFile must be the full manifest name of a resource embedded in this assembly;
            // an unknown name gives a null stream, which StreamReader rejects.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
