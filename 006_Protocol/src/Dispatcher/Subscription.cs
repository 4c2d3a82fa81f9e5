/*
 * Filters protocol messages by a combined type/version byte, a subtype and a client id, where the
 * value 42 in any of them acts as a wildcard. IsMatch tests a message header against all three.
 * GetBytes and Read carry a subscription to and from a byte layout of type/version, subtype, one
 * flag-and-length byte and the id bytes. AutoSuscription builds a subscription that matches every
 * type and subtype for one client id.
 */
using PeldeLin.Common.Protocol.SW2P;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Protocol.Dispatcher
{
    public class Subscription
    {
        public const byte ALL = 42;
        static byte[] ALL_array = new byte[] { ALL };
        public static ClientIdData ClientFrom_ALL = new ClientIdData(true, true, ALL_array);
        public static ClientIdData ClientTo_ALL = new ClientIdData(false, true, ALL_array);
        public byte TypeAndVersion { get; private set; }
        public byte SubType { get; private set; }

        public ClientIdData ClientIdData { get; private set; }

        public Subscription(EnumType type, EnumVersion version, byte subType, ClientIdData clientIdData)
        {
            // Type fills the low four bits and version the high four, so a type of 2 with a
            // version of 1 gives 2 | 16 = 18.
            TypeAndVersion = (byte)(((int)type) | ((int)version << 4));
            SubType = subType;
            ClientIdData = clientIdData;
        }
        Subscription(byte typeAndVersion, byte subType, ClientIdData clientIdData)
        {
            TypeAndVersion = typeAndVersion;
            SubType = subType;
            ClientIdData = clientIdData;
        }
        #region Bytes
        internal byte[] GetBytes()
        {
            var bytesList = new List<byte>() { TypeAndVersion, SubType };
            bytesList.AddRange(ClientIdData.GetBytes());
            return bytesList.ToArray();
        }
        internal static Subscription Read(byte[] bytes, ref int offset)
        {
            if (bytes == null)
                throw new ArgumentNullException(nameof(bytes));
            // Three header bytes must remain from offset; the id bytes are checked once their
            // length is known.
            if (offset < 0 || offset > bytes.Length - 3)
                throw new ArgumentException("Subscription data is truncated", nameof(bytes));
            byte typeAndVersion = bytes[offset++];
            byte subType = bytes[offset++];
            byte temp = bytes[offset++];
            bool isFrom = (temp & 0b10000000) == 0b10000000;
            bool isAscii = (temp & 0b01000000) == 0b01000000;
            // Flag byte: the top bit marks a from-id, the next bit ASCII, and the low six bits
            // give the id length, so 0xC3 means from, ASCII, three id bytes.
            byte len = (byte)(temp & 0b00111111);
            if (len > bytes.Length - offset)
                throw new ArgumentException("Subscription client id length exceeds the available data", nameof(bytes));
            byte[] ids = new byte[len];
            for (int i = 0; i < len; i++)
            {
                ids[i] = bytes[offset++];
            }
            var clientIdData = new ClientIdData(isFrom, isAscii, ids);
            return new Subscription(typeAndVersion, subType, clientIdData);
        }
        #endregion
        public bool IsMatch(Message message)
        {
            if ((TypeAndVersion == ALL || message.Header.TypeAndVersion == TypeAndVersion) && (SubType == ALL || message.Header.SubType == SubType) && IsIdMatch(message))
                return true;
            return false;
        }
        bool IsIdMatch(Message message)
        {
            // An ASCII id made of the single byte 42 matches any client; otherwise both the
            // direction and the id must equal the header's.
            return (ClientIdData.IsAscii && ClientIdData.Id.SequenceEqual(ALL_array)) || (ClientIdData.IsFromId == message.Header.ClientIdData.IsFromId && ClientIdData.Equals(message.Header.ClientIdData));
        }

        public static Subscription AutoSuscription(ClientIdData clientIdTo)
        {
            return new Subscription(ALL, ALL, clientIdTo);
        }
    }
}
