/*
 * Message carrying a signed 32-bit timestamp difference after the message type and a modem RSSI
 * byte, in registration order. The int constructor builds an outgoing message with the RSSI byte
 * set to 0; the byte constructor registers empty fields in the same order and parses data.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpySetTimestampDiff : AbstractBin {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinByte RSSIModem { get; set; }
        public BinInt32 TimestampDifference { get; set; }

        public LoRaSpySetTimestampDiff(int timestampDiff) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.SetTimestampDifference);
            RSSIModem = new BinByte(0);
            TimestampDifference = new BinInt32(timestampDiff);
            Register(new IBinReadableWritable[] { MessageType, RSSIModem, TimestampDifference });
        }

        public LoRaSpySetTimestampDiff(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            RSSIModem = new BinByte();
            TimestampDifference = new BinInt32();
            Register(new IBinReadableWritable[] { MessageType, RSSIModem, TimestampDifference });
            Read(data);
        }
    }
}
