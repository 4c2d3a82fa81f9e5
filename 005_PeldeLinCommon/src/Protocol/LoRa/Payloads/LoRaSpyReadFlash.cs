/*
 * Flash-read request payload made of a message type, an int address and a short byte count,
 * registered in that order with AbstractBin; one constructor builds an outgoing ReadFlash request
 * from the address and count, and the other parses received bytes.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpyReadFlash :AbstractBin
    {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinInt32 Adress { get;  set; }
        public BinInt16 NbOctets { get; set; }

        public LoRaSpyReadFlash(int adresse, short nbOctet)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.ReadFlash);
            Adress = new BinInt32(adresse);
            NbOctets = new BinInt16(nbOctet);
            Register(MessageType, Adress, NbOctets);
        }
        /// <summary>
        /// The parsing constructor does not force ReadFlash; the message type is whatever the data
        /// holds.
        /// </summary>
        public LoRaSpyReadFlash(byte[] data)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            Adress = new BinInt32();
            NbOctets = new BinInt16();
            Register(MessageType, Adress, NbOctets);
            Read(data);
        }
    }
}
