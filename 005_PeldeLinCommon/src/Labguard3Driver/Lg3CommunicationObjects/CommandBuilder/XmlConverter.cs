using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// Class to convert objects to xml and backwards.
    /// </summary>
    public class XmlConverter
    {
        /// <summary>
        /// Method to parse from xml to an object.
        /// </summary>
        /// <param name="xml">The XML string.</param>
        /// <param name="type">The wanted object type.</param>
        /// <returns>The deserialized object.</returns>
        public static object ConvertFromXml(string xml, Type type)
        {
            // Null or empty input returns null without building a serializer, the same result as a
            // parse failure.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            using (StringReader reader = new StringReader(xml))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(type);
                    return serializer.Deserialize(reader);
                }
                catch
                {
                    // Every exception, from malformed xml or a type mismatch, becomes null, so
                    // callers cannot tell the cause apart.
                    return null;
                }
            }
        }

        /// <summary>
        /// Serializes an object to xml.
        /// </summary>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <returns>xml string.</returns>
        public static string ConvertToXml(object objectToSerialize)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Output starts directly with the root element.
            settings.OmitXmlDeclaration = true;
            settings.Encoding = Encoding.UTF8;
            settings.Indent = false;
            StringBuilder sb = new StringBuilder();
            using (StringWriter writer = new StringWriter(sb))
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                {
                    XmlSerializer serializer = new XmlSerializer(objectToSerialize.GetType());
                    serializer.Serialize(xmlWriter, objectToSerialize);
                }
            }

            // Strips the default namespace declarations XmlSerializer writes on the root element.
            // Only this exact text is removed, so any other spacing or order leaves them in.
            return sb.ToString().Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", string.Empty);
        }

        /// <summary>
        /// Parses the XmlNode to the wanted type.
        /// </summary>
        /// <param name="nav">The node in the xml tree.</param>
        /// <param name="type">The type to convert to.</param>
        /// <returns></returns>
        public static object Deserialize(XPathNavigator nav, Type type)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                // ReadSubtree limits reading to the current node and its descendants.
                return serializer.Deserialize(nav.ReadSubtree());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the serialized in a XmlWriter.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="objectToSerialize">The data.</param>
        public static void Serialize(XmlWriter writer, object objectToSerialize)
        {
            // objectToSerialize must not be null, since its runtime type picks the serializer.
            XmlSerializer ser = new XmlSerializer(objectToSerialize.GetType());
            ser.Serialize(writer, objectToSerialize);
            // A newline after each object separates consecutive objects written to the same
            // writer.
            writer.WriteString
                (
                "\n"
                );
        }
    }
}
