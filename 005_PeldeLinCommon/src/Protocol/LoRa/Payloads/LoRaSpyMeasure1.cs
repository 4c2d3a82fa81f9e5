/*
 * Parses and rebuilds a measurement message: a fixed header (message type, redundancy/config,
 * timestamp, status) followed by any number of BinLoRaMeasure1 records. The constructor creates
 * empty field objects and then calls Read, which fills the header fields in place by moving one
 * shared offset through the buffer. GetBytes sizes a buffer from every field's GetSize and writes
 * the fields in the same order, so a parsed message is written back with the layout it was read
 * with.
 */
using System.Collections.Generic;
using PeldeLin.Binary;
using PeldeLin.Common.Models;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpyMeasure1 : IBinObject {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; } // 1 Byte

        // 2 Bytes
        public BinLoRaSpyRedondanceAndConfig RedondanceAndConfig { get; set; }

        // 6 Bytes
        public BinTimestamp TimeStamp { get; set; }

        // 8 Bytes
        public BinLoRaSpyStatus State { get; set; }

        // 16 Bytes
        public BinList<BinLoRaMeasure1> Measures { get; set; }

        /// <summary>
        /// The header objects must exist before Read runs, because Read fills them through FromBin
        /// and only creates the measure list itself.
        /// </summary>
        public LoRaSpyMeasure1(byte[] data) {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            RedondanceAndConfig = new BinLoRaSpyRedondanceAndConfig();
            TimeStamp = new BinTimestamp();
            State = new BinLoRaSpyStatus();
            Measures = new BinList<BinLoRaMeasure1>(0);
            Read(data);
        }

        public void Read(byte[] data) {
            var offset = 0;

            MessageType.FromBin(data, ref offset);
            RedondanceAndConfig.FromBin(data, ref offset);
            TimeStamp.FromBin(data, ref offset);
            State.FromBin(data, ref offset);

            var mesures = new List<BinLoRaMeasure1>();
            // Every byte left after the header is read as measures; input that ends exactly at the
            // header gives an empty list.
            while (offset < data.Length) {
                var mesure = new BinLoRaMeasure1();
                mesure.FromBin(data, ref offset);
                mesures.Add(mesure);
            }

            // The list is replaced on each Read, so calling Read again discards measures from the
            // previous buffer.
            Measures = new BinList<BinLoRaMeasure1>(mesures);
        }

        public byte[] GetBytes() {
            var bytes = new byte[MessageType.GetSize() + RedondanceAndConfig.GetSize() + TimeStamp.GetSize() + State.GetSize() + Measures.GetSize()];
            var idx = 0;
            MessageType.ToBin(bytes, ref idx);
            RedondanceAndConfig.ToBin(bytes, ref idx);
            TimeStamp.ToBin(bytes, ref idx);
            State.ToBin(bytes, ref idx);
            Measures.ToBin(bytes, ref idx);
            return bytes;
        }
    }
}
