/*
 * Loads per-message-type retention settings from an XML file and guarantees defaults for six
 * message types. The constructor reads the file if it exists, walking root `Config` elements, then
 * their `RetentionInfos` children, then each `RetentionInfo` element's `Type`, `QueueSize` and
 * `RetentionMinutes` attributes. After loading, any of the six types still missing from the
 * dictionary gets a default entry, so callers always find those keys. A malformed or incomplete
 * `RetentionInfo` element raises an `XmlException` out of the constructor, and defaults are not
 * applied in that case.
 */
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Utils;
using System.Collections.Generic;
using System.Xml;

namespace PeldeLin.Protocol.Dispatcher.Config
{
    class Config
    {
        #region Properties
        /// <summary>
        /// Keyed by message type; after construction it is never null and holds at least the six
        /// default types.
        /// </summary>
        public Dictionary<EnumType, RetentionInfo> RetentionInfoByType { get; set; }
        #endregion Properties

        #region Attributes
        private readonly string configFilePath;
        #endregion Attributes

        #region Constructor
        /// <summary>
        /// A missing file is logged as an error but is not fatal, so every type falls back to its
        /// default.
        /// </summary>
        public Config(string _configFilePath)
        {
            configFilePath = _configFilePath;
            if (System.IO.File.Exists(configFilePath))
                LoadConfig();
            else
            {
                RetentionInfoByType = new Dictionary<EnumType, RetentionInfo>();
                Logger.Error("The config file is not found : " + configFilePath);
            }

            // Null here means the file existed but had no `Config`/`RetentionInfos` path, so
            // `LoadRetentionInfos` never ran. Defaults below fill only absent keys, so file
            // entries win. For example, a file that sets only `Measure` keeps its values, and the
            // other five types get queue size 100000 with 15 or 999999999 minutes.
            if (RetentionInfoByType == null)
                RetentionInfoByType = new Dictionary<EnumType, RetentionInfo>();

            // Set default value
            if (!RetentionInfoByType.ContainsKey(EnumType.CommandResult))
                RetentionInfoByType.Add(EnumType.CommandResult, new RetentionInfo(100000, 15));
            if (!RetentionInfoByType.ContainsKey(EnumType.Measure))
                RetentionInfoByType.Add(EnumType.Measure, new RetentionInfo(100000, 999999999));
            if (!RetentionInfoByType.ContainsKey(EnumType.Maintenance))
                RetentionInfoByType.Add(EnumType.Maintenance, new RetentionInfo(100000, 999999999));
            if (!RetentionInfoByType.ContainsKey(EnumType.Ack))
                RetentionInfoByType.Add(EnumType.Ack, new RetentionInfo(100000, 15));
            if (!RetentionInfoByType.ContainsKey(EnumType.Message))
                RetentionInfoByType.Add(EnumType.Message, new RetentionInfo(100000, 999999999));
            if (!RetentionInfoByType.ContainsKey(EnumType.Alarm))
                RetentionInfoByType.Add(EnumType.Alarm, new RetentionInfo(100000, 999999999));

        }
        #endregion Constructors

        #region Load configuration
        private void LoadConfig()
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, `Load` does not fetch external DTDs or entities referenced by the
            // file.
            document.XmlResolver = null;
            document.Load(configFilePath);
            // Document children include the declaration and comments. Only elements named exactly
            // `Config` are processed, and anything else at the root is skipped.
            foreach (object node in document.ChildNodes)
            {
                // the Config node
                if (node is XmlElement && (node as XmlElement).Name == "Config")
                {
                    LoadConfigNode(node as XmlElement);
                }
            }
        }

        /// <summary>
        /// Finds every `RetentionInfos` child of one `Config` element. Other children are ignored.
        /// </summary>
        private void LoadConfigNode(XmlElement config)
        {
            // search the RetentionInfos nodes
            foreach (object node in config.ChildNodes)
            {
                // the RetentionInfos node
                if (node is XmlElement && (node as XmlElement).Name == "RetentionInfos")
                {
                    LoadRetentionInfos(node as XmlElement);
                }
            }
        }

        private void LoadRetentionInfos(XmlElement retentionInfos)
        {
            // Each `RetentionInfos` element replaces the dictionary, so if several exist, only the
            // entries of the last one survive.
            RetentionInfoByType = new Dictionary<EnumType, RetentionInfo>();
            foreach (object node in retentionInfos.ChildNodes) // on parcourt les RetentionInfo
            {
                // the RetentionInfo node
                if (node is XmlElement)
                {
                    XmlElement element = (node as XmlElement);

                    // All three attributes are mandatory. A missing or unparsable one throws with
                    // a French message and aborts the whole load.
                    EnumType type = 0;
                    int queueSize = 0;
                    int retentionMinutes = 0;
                    XmlAttribute xmlType = element.Attributes["Type"];
                    if (xmlType != null)
                    {
                        byte value = 0;
                        // `Type` must parse as a byte (0–255), so "300" or "Alarm" throws. Any
                        // byte value is cast, even one with no named `EnumType` member.
                        if (byte.TryParse(xmlType.Value, out value))
                            type = (EnumType)value;
                        else
                            throw new XmlException("'Type' de <RetentionInfo> inconnu : " + xmlType.Value);
                    }
                    else
                        throw new XmlException("Pas d'attribut 'Type' dans <RetentionInfo>");

                    XmlAttribute xmlQueueSize = element.Attributes["QueueSize"];
                    if (xmlQueueSize != null)
                    {
                        if (!int.TryParse(xmlQueueSize.Value, out queueSize))
                            throw new XmlException("'QueueSize' de <RetentionInfo> incorrect : " + xmlQueueSize.Value);
                    }
                    else
                        throw new XmlException("Pas d'attribut 'QueueSize' dans <RetentionInfo>");

                    XmlAttribute xmlRetainingMinutes = element.Attributes["RetentionMinutes"];
                    if (xmlRetainingMinutes != null)
                    {
                        if (!int.TryParse(xmlRetainingMinutes.Value, out retentionMinutes))
                            throw new XmlException("'RetainingMinutes' de <RetentionInfo> incorrect : " + xmlRetainingMinutes.Value);
                    }
                    else
                        throw new XmlException("Pas d'attribut 'RetentionMinutes' dans <RetentionInfo>");

                    // `Dictionary.Add` throws `ArgumentException` if two `RetentionInfo` elements
                    // share a `Type`.
                    RetentionInfoByType.Add(type, new RetentionInfo(queueSize, retentionMinutes));
                }
            }
        }
        #endregion Load configuration
    }
}
