namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using PeldeLin.Binary;
    using PeldeLin.Common.Exceptions;
    using PeldeLin.Common.Interfaces;
    using PeldeLin.Common.Models;
    using System;
    using System.Collections.Generic;

    /**
   * This class implements .<br/>
   * <pre>
   *      Unique identifier            2 bytes (unsigned)
   *      Command type                 1 bytes (unsigned)  -> 0x01
   *      Modem serial number         10 bytes
   *      Relay serial number         10 bytes
   *      Probe serial number         16 bytes
   *      Number of channels           1 byte (0x01)
   *      Packet Number                2 bytes (unsigned) 0,1, 2, …, highest packet index-1  Wrap-around occurs for over 65535 packets.
   *      Nb of packets in total       2 bytes (unsigned)
   *      Gauging start timestamp      4 bytes (unsigned) Timestamp of the first gauging of the datalog (first measure in % V1)
   *      Gauging period               4 bytes (unsigned)
   *      Number of measures           1 bytes (unsigned)                       NB measures can be 0
   *      .
   *      .
   *      Measure channel 1            2 bytes (signed)
   *      ......
   *      Measure channel 2            2 bytes (signed)
   * </pre>
   * 
   * Measured deviation: Depending on the report period, the period between 2 values
   * can deviate by +/- 1 seconds
   */
    public class RespReadMeasuresFromTo : AbstractNanoSpyCommandResult, IJsonable
    {
        public BinByte NbChannels { get; set; }
        public BinUInt16 PacketNum { get; set; }
        public BinUInt16 PacketsTotal { get; set; }
        public BinTimestamp StartTimestamp { get; set; }
        public BinUInt32 MeasuringPeriod { get; set; }
        public BinByte NumberOfMeasures { get; set; }

        public List<MeasureShort2Channels> Measures { get; set; }        

        /// <summary>
        /// Parses the header fields, then keeps only measures whose time lies between minDate and
        /// maxDate inclusive.
        /// </summary>
        public RespReadMeasuresFromTo(byte[] bytes, DateTime minDate, DateTime maxDate)
        {
            NbChannels = new BinByte();
            PacketNum = new BinUInt16();
            PacketsTotal = new BinUInt16();
            StartTimestamp = new BinTimestamp();
            MeasuringPeriod = new BinUInt32();
            NumberOfMeasures = new BinByte();

            Register(new IBinReadableWritable[] { NbChannels, PacketNum, PacketsTotal, StartTimestamp, MeasuringPeriod, NumberOfMeasures});

            Read(bytes);
            // Measures follow the registered fields, so their start offset is the registered size.
            int offset = GetSize();

            Measures = new List<MeasureShort2Channels>();
            
            byte measuresTotal = NumberOfMeasures.Value; 
            int nbRead = 0 + ReadMeasures(bytes, minDate, maxDate, ref offset);
            
            if (nbRead < measuresTotal)
            {
                throw new MessageException("Problem in emptying");
            }
        }

        /// <summary>
        /// Returns the measure count from the header, not the number of measures kept.
        /// </summary>
        private int ReadMeasures(byte[] bytes, DateTime minDate, DateTime maxDate, ref int offset)
        {
            uint interval = MeasuringPeriod.Value;
            DateTime date = StartTimestamp.DateTime;

            byte nbMeasures = NumberOfMeasures.Value;
            for (int i = 0; i < nbMeasures; i++)
            {
                // Dates never decrease since the period is unsigned, so once past maxDate no later
                // measure can qualify.
                if (date > maxDate)
                {
                    break;
                }

                if (date >= minDate)
                {
                    MeasureShort2Channels measureShort2Channels = new MeasureShort2Channels(date);
                    // Channel 0 fills ValueV1 and every further channel writes ValueV2, so with
                    // more than two channels the last one wins.
                    for (int j = 0; j < (byte)NbChannels; j++)
                    {
                        BinInt16 measure = new BinInt16();
                        measure.FromBin(bytes, ref offset);

                        if (j == 0)
                        {
                            measureShort2Channels.ValueV1 = measure.Value;
                        }
                        else
                        {
                            measureShort2Channels.ValueV2 = measure.Value;
                        }
                    }

                    Measures.Add(measureShort2Channels);
                }
                else
                {
                    // Skipped measures still advance the offset by 2 bytes per channel so the next
                    // one stays aligned. Example: 2 channels skip 4 bytes.
                    offset += (byte)NbChannels * 2;
                }

                // The date advances for skipped measures too, keeping each stamp at start time
                // plus i times the period.
                date = date.AddSeconds(interval);
            }

            return nbMeasures;
        }

        public object Json
        {
            get { return new { channelNumber = NbChannels.Value.ToString(), nbMeasures = NumberOfMeasures.Value.ToString(), firstTimestamp = StartTimestamp.DateTime.ToString(), packets = PacketsTotal.Value.ToString(), currentPacket = PacketNum.Value.ToString(), measures = Measures }; }
        }
    }
}
