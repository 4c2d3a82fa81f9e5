using System.Collections.Generic;
using System.Xml;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// Class to load a xml file with commands and custom types.
    /// </summary>
    internal static class CommandLoader
    {
        /// <summary>
        /// The default resource file.
        /// </summary>
        private const string DefaultResourceFile = "PeldeLin.Common.LabguardCommunicationObjects.CommandBuilder.Lg3Communication.xml";
        
        /// <summary>
        /// The node to read commands
        /// </summary>
        private const string NodeCommands = "Commands/Command";
        /// <summary>
        /// The node to load custom types.
        /// </summary>
        private const string NodeCustomTypes = "CustomTypes/CustomType";
        /// <summary>
        /// The node underwhich everything should be.
        /// </summary>
        private const string NodeRoot = "/Root";
        /// <summary>
        /// The defined commands.
        /// </summary>
        private static Dictionary<string, Command> commands;
        /// <summary>
        /// The defined custom types.
        /// </summary>
        private static Dictionary<string, CustomType> customTypes;

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <value>
        /// The commands.
        /// </value>
        private static Dictionary<string, Command> Commands => commands ?? (commands = GetCommands());

        /// <summary>
        /// Gets the custom types.
        /// </summary>
        /// <value>
        /// The custom types.
        /// </value>
        private static Dictionary<string, CustomType> CustomTypes => customTypes ?? (customTypes = GetCustomTypes());

        /// <summary>
        /// Gets the input parameters of a command.
        /// </summary>
        /// <param name="commandType">Type of the command.</param>
        /// <returns></returns>
        internal static Parameter[] GetInputParameters(string commandType)
        {
            bool found = Commands.TryGetValue(commandType, out Command command);

            Parameter[] result = null;
            if (found)
            {
                result = new Parameter[command.Input.Count];
                command.Input.CopyTo(result);
            }

            return result;
        }

        /// <summary>
        /// Gets the output parameters of a reply.
        /// </summary>
        /// <param name="commandType">Type of the command.</param>
        /// <returns></returns>
        internal static Parameter[] GetOutputParameters(string commandType)
        {
            bool found = Commands.TryGetValue(commandType, out Command command);

            Parameter[] result = null;
            if (found)
            {
                result = new Parameter[command.Output.Count];
                command.Output.CopyTo(result);
            }

            return result;
        }

        /// <summary>
        /// Gets the structure of a custom type.
        /// </summary>
        /// <param name="type">The type of the custom type.</param>
        /// <returns></returns>
        internal static Parameter[] GetStructureOfType(string type)
        {
            bool found = CustomTypes.TryGetValue(type, out CustomType customType);

            Parameter[] result = null;
            if (found)
            {
                result = new Parameter[customType.Parameters.Count];
                customType.Parameters.CopyTo(result);
            }

            return result;
        }

        /// <summary>
        /// Gets all commands.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, Command> GetCommands()
        {
            XmlNodeList nodes = GetNodeList(XmlTools.LoadXmlStringFromResourceFile(DefaultResourceFile), NodeCommands);
            Dictionary<string, Command> output = new Dictionary<string, Command>();

            foreach (XmlNode node in nodes)
            {
                Command newItem = (Command)XmlConverter.ConvertFromXml(node.OuterXml, typeof(Command));
                output.Add(newItem.Type, newItem);
            }

            return output;
        }

        /// <summary>
        /// Gets all custom types.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, CustomType> GetCustomTypes()
        {
            XmlNodeList nodes = GetNodeList(XmlTools.LoadXmlStringFromResourceFile(DefaultResourceFile), NodeCustomTypes);
            Dictionary<string, CustomType> output = new Dictionary<string, CustomType>();

            foreach (XmlNode node in nodes)
            {
                CustomType newItem = (CustomType)XmlConverter.ConvertFromXml(node.OuterXml, typeof(CustomType));
                output.Add(newItem.Label, newItem);
            }

            return output;
        }

        /// <summary>
        /// Gets the list of the xml file in a xml tree node.
        /// </summary>
        /// <param name="xml">The xml.</param>
        /// <param name="xmlPath">The XML path.</param>
        /// <returns></returns>
        private static XmlNodeList GetNodeList(string xml, string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectNodes(NodeRoot + "/" + xmlPath);
        }
    }
}
