/*
 * Carries a message type, a subtype and a payload in a compact form: byte 0 holds the type, byte 1
 * the subtype, and the remaining bytes the payload. One constructor takes these from a Message
 * header and payload, and the other parses raw bytes through Read, which GetBytes reverses.
 */
using PeldeLin.Binary;
using System.Linq;
using static PeldeLin.Common.Utils.ByteUtils;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public class GroupedMessage : IBinObject
    {
        public EnumType Type { get; private set; }
        public byte SubType { get; private set; }
        public byte[] Payload { get; private set; }

        public GroupedMessage(Message message)
        {
            Type = message.Header.EnumType;
            SubType = message.Header.SubType;
            Payload = message.Payload.GetBytes();
        }

        public GroupedMessage(byte[] bytes)
        {
            Read(bytes);
        }

        public void Read(byte[] bytes)
        {
            Type = (EnumType)readByte(bytes, 0);
            SubType = readByte(bytes, 1);
            // Everything after the two header bytes is payload; for example, bytes [3, 7, 0xA,
            // 0xB] give Type 3, SubType 7 and Payload [0xA, 0xB].
            Payload = bytes.Skip(2).Take(bytes.Length - 2).ToArray();
        }

        public byte[] GetBytes()
        {
            // The output buffer is the payload length plus the two header bytes.
            byte[] bytes = new byte[Payload.Length + 2];
            bytes[0] = (byte)Type;
            bytes[1] = SubType;
            System.Array.Copy(Payload, 0, bytes, 2, Payload.Length);
            return bytes;
        }
    }
}
