/*
 * Decodes a LoRa from-to measures reply. Register and Read fill a header of message type, packet
 * number, start timestamp and measuring period, and the bytes after it are parsed by a routine
 * chosen by the message type. Fixed-period types date each sample as start plus n periods and keep
 * those between minDate and maxDate inclusive. The U_ToR type reads 32-bit records carrying their
 * own timestamp and a state bit. The accessors switch on the same type to pick a list, and a list
 * stays null unless its routine ran.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Models;
using PeldeLin.Common.Protocol.LoRa;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Lora
{
    public class RespReadMeasuresFromTo : AbstractBin
    {
        public BinEnumByte<EnumLoRaMessageType> TypeMeasure { get; set; }
        public BinUInt16 PacketNum { get; set; }


        #region First measure

        public BinTimestamp StartTimestamp { get; set; }
        public BinTimeByte MeasuringPeriod { get; set; }

        #endregion

        public List<MeasureShort> MeasuresSimple { get; set; }
        public List<MeasureShort2Channels> Measures2Channels { get; set; }

        //Typology 1
        public List<MeasureShortWithOpening> MeasuresT1 { get; set; }


        /// <summary>
        /// minDate and maxDate are inclusive bounds on which sample dates are kept. The constructor
        /// decodes everything, so no separate parse call is needed.
        /// </summary>
        public RespReadMeasuresFromTo(byte[] bytes, DateTime minDate, DateTime maxDate)
        {
            TypeMeasure = new BinEnumByte<EnumLoRaMessageType>();
            PacketNum = new BinUInt16();


            StartTimestamp = new BinTimestamp();
            MeasuringPeriod = new BinTimeByte();


            Register(TypeMeasure, PacketNum, StartTimestamp, MeasuringPeriod);

            Read(bytes);

            // Sample parsing starts at GetSize(), taken after the header fields are registered and
            // read, so the routines begin right after the header.
            var offset = GetSize();


            switch (TypeMeasure.Value)
            {
                case EnumLoRaMessageType.ReadFromToMeasure_2o:
                    ReadMeasuresSimple(bytes, minDate, maxDate, ref offset);
                    return;
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o:
                    ReadMeasures2Channels(bytes, minDate, maxDate, ref offset);
                    return;
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o:
                    ReadMeasuresT1(bytes, minDate, maxDate, ref offset);
                    return;
                // These types return without creating any list, so HasMeasures gives false,
                // MeasuresCount gives 0 and GetDate gives DateTime.MinValue. A type not listed
                // here behaves the same way.
                case EnumLoRaMessageType.ReadFromToMeasure_1o:
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o_1o:
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o_1o:
                    return;
                case EnumLoRaMessageType.ReadFromToMeasure_U_ToR:
                    ReadMeasuresUToR(bytes, minDate, maxDate, ref offset);
                    return;
            }
        }

        private void ReadMeasuresSimple(byte[] bytes, DateTime minDate, DateTime maxDate, ref int offset)
        {
            MeasuresSimple = new List<MeasureShort>();

            // The period is turned into seconds once and added to the running date for each
            // sample; with a zero period, every sample gets the start date.
            var period = MeasuringPeriod.TimeSpan.TotalSeconds;

            var date = StartTimestamp.DateTime;
            while (offset < bytes.Length)
            {
                // The maxDate check comes before reading, so the loop ends at the first sample
                // past maxDate even when bytes are left.
                if (date > maxDate) break;

                short value = 0;
                ByteUtils.readInt16R(bytes, ref offset, ref value);

                // Samples before minDate are still read, so offset and date stay aligned. Example:
                // start 10:00, period 600 s, minDate 10:05 and maxDate 10:30 keep 10:10, 10:20 and
                // 10:30, then stop at 10:40.
                if (date >= minDate)
                {
                    MeasuresSimple.Add(new MeasureShort(date, value));
                }

                date = date.AddSeconds(period);
            }
        }

        private void ReadMeasures2Channels(byte[] bytes, DateTime minDate, DateTime maxDate, ref int offset)
        {
            Measures2Channels = new List<MeasureShort2Channels>();

            var period = MeasuringPeriod.TimeSpan.TotalSeconds;

            var date = StartTimestamp.DateTime;
            while (offset < bytes.Length)
            {
                if (date > maxDate) break;

                // Each sample is two consecutive 16-bit values, channel 1 then channel 2. Both are
                // read before the date filter, so the offset advances either way.
                var m = new MeasureShort2Channels(date);

                for (int i = 0; i < 2; i++)
                {
                    var value = new BinInt16();
                    value.FromBin(bytes, ref offset);

                    if (i == 0)
                    {
                        m.ValueV1 = value.Value;
                    }
                    else
                    {
                        m.ValueV2 = value.Value;
                    }
                }

                if (date >= minDate)
                {
                    if (m.ValueV1 != null && m.ValueV2 != null)
                    {
                        // Drops a pair when both channels hold the same value and that value is -1
                        // or 0. For example, (0, 0) and (-1, -1) are skipped, while (0, 5) and (7,
                        // 7) are kept.
                        if (((int?)m.ValueV1 == -1 || (int?)m.ValueV1 == 0) && m.ValueV1 == m.ValueV2)
                        {
                            // The date must still advance before continue, or the next sample
                            // would take this sample's date.
                            date = date.AddSeconds(period);
                            continue;
                        }
                    }

                    Measures2Channels.Add(m);
                }

                date = date.AddSeconds(period);
            }
        }

        private void ReadMeasuresT1(byte[] bytes, DateTime minDate, DateTime maxDate, ref int offset)
        {
            MeasuresT1 = new List<MeasureShortWithOpening>();

            var period = MeasuringPeriod.TimeSpan.TotalSeconds;

            var date = StartTimestamp.DateTime;
            while (offset < bytes.Length)
            {
                if (date > maxDate) break;

                var measure = new BinLoRaMeasure6();
                measure.FromBin(bytes, ref offset);

                if (date >= minDate)
                {
                    // The opening period is stored as 0 here; GetOpeningValue builds a copy with
                    // the period the caller supplies.
                    MeasuresT1.Add(new MeasureShortWithOpening(date, measure.Measure, measure.IsOpen, measure.HasBeenOpened, 0));
                }

                date = date.AddSeconds(period);
            }
        }

        /// <summary>
        /// Unlike the fixed-period routines, this one dates each record from its own timestamp and
        /// stores the state as 10 when set and 0 when clear.
        /// </summary>
        private void ReadMeasuresUToR(byte[] bytes, DateTime minDate, DateTime maxDate, ref int offset)
        {
            MeasuresSimple = new List<MeasureShort>();

            // The start timestamp becomes a first entry when it is in range. Its value is 10 when
            // the MeasuringPeriod raw byte is non-zero and 0 otherwise, so that byte serves as the
            // initial state.
            if (StartTimestamp.DateTime >= minDate && StartTimestamp.DateTime <= maxDate)
            {
                MeasuresSimple.Add(new MeasureShort(
                   StartTimestamp.DateTime,
                   MeasuringPeriod.ByteValue > 0 ? (short)10 : (short)0
               ));
            }

            // Each 32-bit record holds a timestamp in its low 31 bits and the state in its top
            // bit: 0x80000064 gives timestamp 100 and value 10, while 0x00000064 gives timestamp
            // 100 and value 0.
            while (offset < bytes.Length)
            {
                var measure = new BinUInt32();
                measure.FromBin(bytes, ref offset);

                uint MaxTimeStamp = (UInt32)measure & 0x7FFFFFFF;   //Sets the binary under 0x7fffffff;

                var date = TimestampUtils.GetDateFromTimestamp(MaxTimeStamp);
                var state = (UInt32)measure & 0x80000000;   //Sets the binary equal to 0x80000000 (0 = closed, 1 = open) 

                // Stops at the first record dated after maxDate, so later records are not read
                // even if their dates would be in range.
                if (date > maxDate) break;

                if (date >= minDate)
                {
                    MeasuresSimple.Add(new MeasureShort(
                        date,
                        state == 0x80000000 ? (short)10 : (short)0
                    ));
                }
            }
        }

        /// <summary>
        /// index must lie within the list chosen by the message type; types without a list return
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetDate(int index)
        {
            switch (TypeMeasure.Value)
            {
                case EnumLoRaMessageType.ReadFromToMeasure_2o:
                case EnumLoRaMessageType.ReadFromToMeasure_U_ToR:
                    return MeasuresSimple[index].Date;
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o:
                    return Measures2Channels[index].Date;
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o:
                    return MeasuresT1[index].Date;
                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns null for every type except T1_2o. For that type it copies the stored measure,
        /// putting openingPeriod in place of the 0 stored at parse time.
        /// </summary>
        public MeasureShortWithOpening GetOpeningValue(int index, int openingPeriod)
        {
            MeasureShortWithOpening value = null;

            if (TypeMeasure.Value == EnumLoRaMessageType.ReadFromToMeasure_T1_2o)
            {
                value = new MeasureShortWithOpening(
                    MeasuresT1[index].Date,
                    MeasuresT1[index].Value,
                    MeasuresT1[index].IsOpen,
                    MeasuresT1[index].HasBeenOpened,
                    openingPeriod
                );
            }

            return value;
        }

        /// <summary>
        /// Channel 1 works for 2o, U_ToR and T1_2o, and channel 2 only for 2x2o. Any other pairing
        /// gives null, so GetValue(i, 2) on a 2o reply is null.
        /// </summary>
        public short? GetValue(int index, int channel)
        {
            short? value = null;

            switch (TypeMeasure.Value)
            {
                case EnumLoRaMessageType.ReadFromToMeasure_2o:
                case EnumLoRaMessageType.ReadFromToMeasure_U_ToR:
                    if (channel == 1)
                    {
                        value = MeasuresSimple[index].Value;
                    }
                    break;
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o:
                    if (channel == 1)
                    {
                        value = Measures2Channels[index].ValueV1;
                    }
                    else if (channel == 2)
                    {
                        value = Measures2Channels[index].ValueV2;
                    }
                    break;
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o:
                    if (channel == 1)
                    {
                        value = MeasuresT1[index].Value;
                    }
                    break;
            }

            return value;
        }


        public bool HasMeasures()
        {
            switch (TypeMeasure.Value)
            {
                case EnumLoRaMessageType.ReadFromToMeasure_2o:
                case EnumLoRaMessageType.ReadFromToMeasure_U_ToR:
                    return MeasuresSimple != null && MeasuresSimple.Count > 0;
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o:
                    return Measures2Channels != null && Measures2Channels.Count > 0;
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o:
                    return MeasuresT1 != null && MeasuresT1.Count > 0;
            }

            return false;
        }


        /// <summary>
        /// Counts the list chosen by the message type and gives 0 when that list is null or the
        /// type has none, so it can bound the index for GetDate and GetValue.
        /// </summary>
        public int MeasuresCount()
        {
            var count = 0;

            switch (TypeMeasure.Value)
            {
                case EnumLoRaMessageType.ReadFromToMeasure_2o:
                case EnumLoRaMessageType.ReadFromToMeasure_U_ToR:
                    if (MeasuresSimple != null) count = MeasuresSimple.Count;
                    break;
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o:
                    if (Measures2Channels != null) count = Measures2Channels.Count;
                    break;
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o:
                    if (MeasuresT1 != null) count = MeasuresT1.Count;
                    break;
            }

            return count;
        }
    }
}
