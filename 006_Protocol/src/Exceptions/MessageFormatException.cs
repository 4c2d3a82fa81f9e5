using System;

namespace PeldeLin.Protocol.Exceptions
{
    /// <summary>
    /// Message SW2P mal formé (nom du protocole, payload)
    /// </summary>
    public class MessageFormatException : Exception
    {
        public enum EnumType
        {
            PROTOCOL_NAME_INVALID,
            PAYLOAD_INVALID
        }

        public MessageFormatException(EnumType type, string message) : base(type + " : " + message)
        {
        }
    }
}
