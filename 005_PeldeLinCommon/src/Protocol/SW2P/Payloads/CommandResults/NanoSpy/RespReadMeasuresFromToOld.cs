/*
 * Decodes a measures response in an older layout. After the base fields comes a header (model,
 * declared measure total, start and end timestamps, packet count and index, a spare byte), then
 * blocks of samples. Each block opens with its own count, first timestamp and interval in seconds.
 * Only samples dated from minDate to maxDate inclusive are kept in Measures, and the constructor
 * throws MessageException unless the blocks consume the payload exactly and declare at least the
 * header total.
 */
namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.NanoSpy
{
    using System;
    using System.Collections.Generic;
    using PeldeLin.Binary;
    using PeldeLin.Common.Enums;
    using PeldeLin.Common.Exceptions;
    using PeldeLin.Common.Interfaces;
    using PeldeLin.Common.Models;
    using PeldeLin.Common.Utils;

    /// <summary>
    /// Ne doit plus être utilisé. Remplacer par "RespReadMeasuresFromTo"
    /// </summary>
    public class RespReadMeasuresFromToOld : AbstractNanoSpyCommandResult, IJsonable
    {
        public BinEnumByte<EnumNanoSpyModel> Type { get; set; }
        public BinUInt16 NbMeasuresTotal { get; set; }
        public BinTimestamp StartTimestamp { get; set; }
        public BinTimestamp EndTimestamp { get; set; }
        public BinByte PacketsTotal { get; set; }
        public BinByte PacketNum { get; set; }
        public BinByte Free { get; set; }

        public List<MeasureShort2Channels> Measures { get; set; }

        public RespReadMeasuresFromToOld(byte[] bytes, DateTime minDate, DateTime maxDate)
        {
            Type = new BinEnumByte<EnumNanoSpyModel>();
            NbMeasuresTotal = new BinUInt16();
            StartTimestamp = new BinTimestamp();
            EndTimestamp = new BinTimestamp();

            PacketsTotal = new BinByte();
            PacketNum = new BinByte();
            Free = new BinByte(0);

            Register(new IBinReadableWritable[] { Type, NbMeasuresTotal, StartTimestamp, EndTimestamp, PacketsTotal, PacketNum, Free });

            // Read must run before GetSize so that the offset lands just past the registered
            // header, where the first block begins.
            Read(bytes);
            // Each sample holds one signed 16-bit value per channel: two channels for the
            // TH_ambiant_standart model, one for any other model.
            int nbChannels = Type.Value == EnumNanoSpyModel.TH_ambiant_standart ? 2 : 1;
            int offset = GetSize();

            Measures = new List<MeasureShort2Channels>();

            ushort nbMeasures = NbMeasuresTotal.Value;
            int nbRead = 0;
            // nbRead sums the counts that each block declares, whether its samples are kept or
            // filtered out, so date filtering never trips the check below.
            while (offset < bytes.Length && nbRead < nbMeasures)
            {
                int v = ReadMeasuresBloc(bytes, nbChannels, minDate, maxDate, ref offset);
                nbRead += v;
            }

            // Example: a total of 10 with blocks of 6 and 3 that end the payload leaves nbRead at
            // 9 and throws; leftover bytes after the total is reached also throw.
            if (offset < bytes.Length || (nbRead < nbMeasures))
            {
                throw new MessageException("Problem in emptying");
            }
        }

        /// <summary>
        /// Reads one block header, walks its samples, and returns the block's declared count, not
        /// the number of samples kept.
        /// </summary>
        private int ReadMeasuresBloc(byte[] bytes, int nbChannels, DateTime minDate, DateTime maxDate, ref int offset)
        {
            BinUInt16 nbMeasuresPerBloc = new BinUInt16();
            nbMeasuresPerBloc.FromBin(bytes, ref offset);
            BinTimestamp timestampOfThefirst = new BinTimestamp();
            timestampOfThefirst.FromBin(bytes, ref offset);
            BinUInt32 intervalBetweenMeasures = new BinUInt32();
            intervalBetweenMeasures.FromBin(bytes, ref offset);

            uint interval = intervalBetweenMeasures.Value;
            DateTime date = timestampOfThefirst.DateTime;

            ushort nbMeasures = nbMeasuresPerBloc.Value;
            for (int i = 0; i < nbMeasures; i++)
            {
                // Dates only grow, so the rest of the block is also past maxDate and its bytes are
                // skipped at once: with 5 samples, 2 channels and a break at i = 3, offset moves 8
                // bytes.
                if (date > maxDate)
                {
                    offset += (nbMeasures - i) * nbChannels * 2;
                    break;
                }

                if (date >= minDate)
                {
                    MeasureShort2Channels measureShort2Channels = new MeasureShort2Channels(date);
                    for (int j = 0; j < nbChannels; j++)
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
                    // Samples before minDate are skipped without being decoded.
                    offset += nbChannels * 2;
                }

                date = date.AddSeconds(interval);
            }

            return nbMeasures;
        }

        public object Json
        {
            get { return new { type = Type.Value.ToString(), total = NbMeasuresTotal.Value.ToString(), start = StartTimestamp.DateTime.ToString(), end = EndTimestamp.DateTime.ToString(), packetCount = PacketsTotal.Value.ToString(), packetIndex = PacketNum.Value.ToString(), measures = Measures }; }
        }
    }
}
