/*
 * Two-byte reset message: a message type and a spare byte, written in registration order. The
 * parameterless constructor builds an outgoing reset with the spare byte set to 0; the other
 * registers empty fields and parses data.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpyReset : AbstractBin {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinByte Free { get; set; }

        public LoRaSpyReset() {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.Reset);
            Free = new BinByte(0);
            Register(new IBinReadableWritable[] { MessageType, Free });
        }

        public LoRaSpyReset(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            Free = new BinByte();
            Register(new IBinReadableWritable[] { MessageType, Free });
            Read(data);
        }
    }
}
