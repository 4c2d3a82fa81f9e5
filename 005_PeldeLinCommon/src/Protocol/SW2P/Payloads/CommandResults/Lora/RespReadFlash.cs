/*
 * Decodes a LoRa read-flash reply into a message type, an address, a byte count and the remaining
 * bytes as data.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.LoRa;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Lora
{
    public class RespReadFlash : AbstractBin
    {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinInt32 Adress { get; set; }
        public BinInt16 NbOctets { get; set; }
        public BinByteArray Data { get; set; }


        public RespReadFlash(byte[] payloadBytes)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.ReadFlash);
            Adress = new BinInt32();
            NbOctets = new BinInt16();
            // Data gets whatever the three header fields leave: if their sizes are 1, 4 and 2, a
            // 20-byte payload gives 13 data bytes. The payload must be at least as long as the
            // header.
            Data = new BinByteArray(payloadBytes.Length - MessageType.GetSize() - Adress.GetSize() - NbOctets.GetSize());


            Register(MessageType, Adress, NbOctets, Data);

            Read(payloadBytes);
        }
    }
}
