/*
 * Two gauging-table messages built on AbstractBin: a read request holding a message type and a
 * channel, and a write holding a message type, a channel and a 48-byte table. Each constructor
 * creates its fields and registers them in wire order.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaTempReadGaugingTable : AbstractBin {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinByte Channel { get; set; }

        public LoRaTempReadGaugingTable() {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.ReadGaugingTable);
            // An outgoing request targets channel 1; only the parsing constructor yields another
            // channel.
            Channel = new BinByte(1);
            Register(new IBinReadableWritable[] { MessageType, Channel });
        }

        /// <summary>
        /// Parses a received request; fields are registered before Read so that Read can fill them.
        /// </summary>
        public LoRaTempReadGaugingTable(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            Channel = new BinByte();
            Register(new IBinReadableWritable[] { MessageType, Channel });
            Read(data);
        }
    }

    public class LoRaSpyWriteGaugingTable : AbstractBin {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinByte Channel { get; set; }
        public BinByteArray Table { get; set; }

        public LoRaSpyWriteGaugingTable(byte channel) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.WriteGaugingTable);
            Channel = new BinByte(channel);
            // 6 * 8 gives a fixed 48-byte table field; this constructor supplies no table
            // contents.
            Table = new BinByteArray(6 * 8);
            Register(new IBinReadableWritable[] { MessageType, Channel, Table });
        }

        public LoRaSpyWriteGaugingTable(byte channel, byte[] table) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>(EnumLoRaMessageType.WriteGaugingTable);
            Channel = new BinByte(channel);
            // The caller's table is wrapped with the same 48-byte size as in the channel-only
            // constructor.
            Table = new BinByteArray(table, 6 * 8);
            Register(new IBinReadableWritable[] { MessageType, Channel, Table });
        }
    }
}
