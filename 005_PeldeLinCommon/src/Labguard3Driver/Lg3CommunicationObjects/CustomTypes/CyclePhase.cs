/*
 * Byte-sized cycle phases whose XML serialized form is the digit string "0" to "3", set by the
 * XmlEnum attributes.
 */
using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum CyclePhase : byte
    {
        [XmlEnum("0")]
        NONE,

        [XmlEnum("1")]
        UP,

        [XmlEnum("2")]
        STE,

        [XmlEnum("3")]
        DOWN,
    }
}
