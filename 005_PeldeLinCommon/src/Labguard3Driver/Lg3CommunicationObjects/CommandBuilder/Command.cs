using System.Collections.Generic;
using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// A command or a reply.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        public Command()
        {
        }

        /// <summary>
        /// Gets or sets type of the command.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        [XmlAttribute("Type")]
        public string Type { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the list of inputs a command has (Device -> Pc).
        /// </summary>
        public List<Parameter> Input { get; set; } = new List<Parameter>();

        /// <summary>
        /// Gets or sets the list of outputs a repli has (Pc -> Device).
        /// </summary>
        public List<Parameter> Output { get; set; } = new List<Parameter>();
    }
}
