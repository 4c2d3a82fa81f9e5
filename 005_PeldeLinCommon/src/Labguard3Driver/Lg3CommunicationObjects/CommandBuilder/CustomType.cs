using System.Collections.Generic;
using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// A custom type.
    /// </summary>
    public class CustomType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomType"/> class.
        /// </summary>
        public CustomType()
        {
        }

        /// <summary>
        /// Gets or sets the label of the custom type.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        [XmlAttribute("Label")]
        public string Label { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the list of parameters a custom type has.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }
}
