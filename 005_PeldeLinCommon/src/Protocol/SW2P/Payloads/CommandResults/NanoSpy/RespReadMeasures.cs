using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Models;
using PeldeLin.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier             2 bytes (unsigned)
   *      Modem serial number          10 bytes
   *      Relay serial number          10 bytes
   *      Probe serial number          16 bytes
   *      Number of channels            1 byte (0x01)
   *      Number of measures            1 bytes
   *      Timestamp of the first        4 bytes
   *      Gauging period                4 bytes (unsigned)
   *      Measure                       2 bytes (signed)
   *      ......
   *      Measure                       2 bytes (signed)
   *      Number of measures            1 bytes (unsigned)
   *      If the number is not 0, then again (two lines)
   *      Timestamp of the first        4 bytes
   *      Gauging period                4 bytes (unsigned)
   *      Measure                       2 bytes (signed)
   *      ......
   *      Measure                       2 bytes (signed)
   *      Number of measures            1 bytes (unsigned)
   *      ...
   *      Number of measures            1 bytes (unsigned) = 0, it's the end.
   * </pre>
   * 
   * Measured deviation: Depending on the report period, the period between 2 values
   * can deviate by +/- 1 seconds
   */
    public class RespReadMeasures : IBinObject, IJsonable
    {
        public short CommandId { get; private set; }

        public EnumNanoSpyCommand CommandType { get; private set; }

        public string Serial { get; private set; }

        public byte ProbeType { get; private set; }

        public byte ChannelNum { get; private set; }

        public List<MeasureShort> Measures { get; private set; }

        public RespReadMeasures(byte[] data)
        {
            Read(data);
        }

        /// <summary>
        /// Parsed by hand with a running offset rather than registered fields, since the number of
        /// measure blocks is only known from the data. Every read advances offset, so the steps
        /// must stay in this order.
        /// </summary>
        public void Read(byte[] bytes)
        {
            int offset = 0;

            short id = 0;
            ByteUtils.readInt16R(bytes, ref offset, ref id);
            CommandId = id;

            byte commandType = 0;
            ByteUtils.readByteR(bytes, ref offset, ref commandType);
            CommandType = (EnumNanoSpyCommand)commandType;

            BinNanoSpySerial binNanoSpySerial = new BinNanoSpySerial();
            binNanoSpySerial.FromBin(bytes, ref offset);

            Serial = binNanoSpySerial.SerialString;

            byte probeType = 0;
            ByteUtils.readByteR(bytes, ref offset, ref probeType);
            ProbeType = probeType;

            BinUInt16 measuresCount = new BinUInt16();
            measuresCount.FromBin(bytes, ref offset);

            // With a zero count nothing more is read: Measures stays null and ChannelNum stays 0.
            if (measuresCount.Value > 0)
            {
                byte channelNum = 0;
                ByteUtils.readByteR(bytes, ref offset, ref channelNum);
                ChannelNum = channelNum;
                // One byte after the channel number is skipped without being stored.
                offset += 1;

                Measures = new List<MeasureShort>();

                // Blocks are read until the bytes run out; leftover bytes are taken as the start
                // of another block.
                while (offset < bytes.Length)
                {
                    ReadMeasuresBlock(bytes, ref offset);
                }
            }
        }

        /// <summary>
        /// Block layout: 16-bit count, 32-bit first timestamp, 32-bit interval in seconds, then
        /// that many signed 16-bit values.
        /// </summary>
        private void ReadMeasuresBlock(byte[] bytes, ref int offset)
        {
            ushort nbMeasuresPerBlock = 0;
            ByteUtils.readUInt16R(bytes, ref offset, ref nbMeasuresPerBlock);
            uint firstTimestamp = 0;
            ByteUtils.readUInt32R(bytes, ref offset, ref firstTimestamp);
            uint interval = 0;
            ByteUtils.readUInt32R(bytes, ref offset, ref interval);

            var date = TimestampUtils.GetDateFromTimestamp(firstTimestamp);

            for (int i = 0; i < nbMeasuresPerBlock; i++)
            {
                short value = 0;
                ByteUtils.readInt16R(bytes, ref offset, ref value);

                Measures.Add(new MeasureShort(date, value));

                // Each value is stamped interval seconds after the previous one. Example: interval
                // 600 gives three values at T, T+10 min, T+20 min.
                date = date.AddSeconds(interval);
            }
        }
        
        public byte[] GetBytes()
        {
            // This payload is only ever parsed, never serialized.
            throw new System.NotSupportedException();
        }

        public object Json
        {
            // Measures may be null when the count was zero, so the count falls back to 0.
            get { return new { id = CommandId.ToString(), commandType = CommandType.ToString(), probeSn = Serial, probeType = ProbeType.ToString(), channelNumber = ChannelNum.ToString(), nbMeasures = (Measures == null ? 0 : Measures.Count()).ToString(), measures = Measures }; }
        }
    }
}
