/*
 * LED payload made of a message-type field followed by an LED value, registered in that order with
 * AbstractBin; one constructor parses received bytes, and the other builds an outgoing message
 * typed Led.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpyLed :AbstractBin
    {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinByte Led { get; set; }
        public LoRaSpyLed(byte[] data)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            Led = new BinByte();
            Register(MessageType, Led);
            Read(data);
        }
        public LoRaSpyLed(byte led)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.Led);
            Led = new BinByte(led);
            Register(MessageType, Led);
        }
       
    }
}
