/*
 * Decodes a LoRa gauging-table reply as one message-type field followed by a fixed 48-byte table,
 * read in that order from the payload.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.LoRa;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Lora
{
    public class RespReadGaugingTable : AbstractBin
    {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinByteArray Table { get; set; }


        public RespReadGaugingTable(byte[] payloadBytes)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.ReadFlash);
            Table = new BinByteArray(48);


            Register(MessageType, Table);

            Read(payloadBytes);
        }
    }
}
