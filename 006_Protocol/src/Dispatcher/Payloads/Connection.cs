/*
 * Encodes the 6-byte connection payload. Bytes 0–3 hold the ASCII protocol name "SW2P", byte 4
 * holds the client type and byte 5 holds the auto-subscription flag.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
using PeldeLin.Protocol.Exceptions;
using System.Text;

namespace PeldeLin.Protocol.Dispatcher.Payloads
{
    public class Connection : IBinObject
    {
        #region Attributes
        static public byte[] PROTOCOLE_NAME_Bytes = Encoding.ASCII.GetBytes(PROTOCOLE_NAME);
        #endregion Attributes

        #region Properties
        public bool IsAutoSuscription { get; set; }
        public EnumClientType ClientType { get; set; }
        #endregion Properties

        #region Constructor
        public Connection(byte[] bytes)
        {
            Read(bytes);
        }

        public Connection(EnumClientType clientType, bool isAutoSuscription)
        {
            ClientType = clientType;
            IsAutoSuscription = isAutoSuscription;
        }
        #endregion Constructor

        #region IBinObject Members
        public void Read(byte[] bytes)
        {
            // Any length other than 6 is rejected before the content is looked at. After that, a
            // wrong protocol name is rejected.
            if (bytes.Length == SIZE)
            {
                string protocolExpected = Encoding.ASCII.GetString(bytes, 0, 4);
                if (protocolExpected != PROTOCOLE_NAME)
                    throw new MessageFormatException(MessageFormatException.EnumType.PROTOCOL_NAME_INVALID,
                        string.Format("{0} <> {1}", protocolExpected, PROTOCOLE_NAME));

                ClientType = (EnumClientType)bytes[4];
                // Only 0x01 means true; every other byte value reads as false. The client type
                // byte is cast without checking it against the enum.
                IsAutoSuscription = bytes[5] == 0x01;
            }
            else
                throw new MessageFormatException(MessageFormatException.EnumType.PAYLOAD_INVALID,
                    string.Format("{0} <> {1}", bytes.Length, SIZE));
        }

        public byte[] GetBytes()
        {
            byte[] bytes = new byte[SIZE];
            // The four name bytes are copied from the precomputed ASCII array.
            ByteUtils.memcpy(bytes, 0, PROTOCOLE_NAME_Bytes, 0, 4);
            bytes[4] = (byte)ClientType;

            if (IsAutoSuscription) bytes[5] = 0x01;
            else bytes[5] = 0x00;

            return bytes;
        }

        #region Stan
        public int GetSize()
        {
            return SIZE;
        }
        #endregion Stan
        #endregion IBinObject Members

        public const int SIZE = 6;
        public const string PROTOCOLE_NAME = "SW2P";
    }
}
