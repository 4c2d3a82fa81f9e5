/*
 * Parses and serializes a measurement payload by hand through IBinObject, in a fixed field order:
 * message type, redundancy/config, timestamp, status, first-value flag, then a trailing list of
 * measures. FromBin and ToBin must keep that same order, and GetSize sums the field sizes so that
 * GetBytes can allocate an exact buffer.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.LoRa.Payloads
{
    public class LoRaSpyMeasure7 : IBinObject
    {
        public BinEnumByte<EnumLoRaMessageType> MessageType { get; set; }
        public BinLoRaSpyRedondanceAndConfig RedondanceAndConfig { get; set; }
        public BinTimestamp TimeStamp { get; set; }
        public BinLoRaSpyStatus State { get; set; }
        public BinBoolean FirstValue { get; set; }
        public BinList<BinToRMeasure> NextMeasures { get; set; }

        public LoRaSpyMeasure7(byte[] data)
        {
            MessageType = new BinEnumByte<EnumLoRaMessageType>();
            RedondanceAndConfig = new BinLoRaSpyRedondanceAndConfig();
            TimeStamp = new BinTimestamp();
            State = new BinLoRaSpyStatus();
            FirstValue = new BinBoolean();
            // An empty list as a starting value; FromBin replaces it with one sized from the bytes
            // that remain.
            NextMeasures = new BinList<BinToRMeasure>(0);           
            Read(data);
        }
        public void Read(byte[] data)
        {
            int offset = 0;
            FromBin(data, ref offset);
        }
        public byte[] GetBytes()
        {
            // GetSize includes the list's current length, so after a parse the buffer fits exactly
            // the number of measures that were read.
            var data = new byte[GetSize()];
            int offset = 0;
            ToBin(data, ref offset);
            return data;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            MessageType.FromBin(data, ref offset);
            RedondanceAndConfig.FromBin(data, ref offset);
            TimeStamp.FromBin(data, ref offset);
            State.FromBin(data, ref offset);
            FirstValue.FromBin(data, ref offset);
            // The remaining bytes are counted in two-byte steps: for example, 12 bytes left gives
            // 6 measures, and with 13 bytes left integer division drops the odd trailing byte.
            int nbMesReste = (data.Length - offset) / 2;
            NextMeasures = new BinList<BinToRMeasure>(nbMesReste);
            NextMeasures.FromBin(data, ref offset);
        }

        public int GetSize()
        {
            return MessageType.GetSize() + RedondanceAndConfig.GetSize() + TimeStamp.GetSize() + State.GetSize() + FirstValue.GetSize() + NextMeasures.GetSize();
        }

        public void ToBin(byte[] data, ref int offset)
        {
            MessageType.ToBin(data, ref offset);
            RedondanceAndConfig.ToBin(data, ref offset);
            TimeStamp.ToBin(data, ref offset);
            State.ToBin(data, ref offset);
            FirstValue.ToBin(data, ref offset);
            NextMeasures.ToBin(data, ref offset);
        }
    }
}
