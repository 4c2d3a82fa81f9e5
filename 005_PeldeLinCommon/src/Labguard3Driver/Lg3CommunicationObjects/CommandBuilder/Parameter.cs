using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// A parameter of a command, reply or custom type.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        public Parameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="type">The type.</param>
        public Parameter(string label, string type)
        {
            // Size is not assigned here, so it keeps its default of -1. Label is set only by these
            // constructors; the parameterless one leaves it null, while Type still starts empty.
            Label = label;
            Type = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="type">The type.</param>
        /// <param name="size">The size.</param>
        public Parameter(string label, string type, int size)
        {
            Label = label;
            Type = type;
            // Any size, including zero or negative, is stored as given; -1 stays only when no size
            // is passed.
            Size = size;
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        [XmlAttribute("Label")]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the size of a parameter.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        [XmlAttribute("Size")]
        public int Size { get; set; } = -1;

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [XmlAttribute("Type")]
        public string Type { get; set; } = string.Empty;
    }
}
