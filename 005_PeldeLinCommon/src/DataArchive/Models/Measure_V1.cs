/*
 * Stores a measure as a fixed-size pair of timestamp and decimal value, Size bytes in all, so
 * buffers of measures can be sized and walked without per-record lengths. WriteOne and ReadOne
 * move a shared offset forward, and ReadAll repeats ReadOne across a buffer. ReadDateAndItemBytes
 * copies one record's bytes together with its date.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.DataArchive.Models
{
    public class Measure_V1 : IDated, IMeasureDecimal
    {
        /// <summary>
        /// Byte length of one record. InsertMeasureQuery multiplies it by the number of measures to
        /// size its buffer.
        /// </summary>
        public const int Size = 8;
        public DateTime Date { get; set; }
        public decimal Value { get; set; }

        public static void WriteOne(DateTime date, decimal value, byte[] data, ref int offset)
        {
            BinTimestamp binDate = new BinTimestamp(date);
            binDate.ToBin(data, ref offset);
            BinDecimal binValue = new BinDecimal(value);
            binValue.ToBin(data, ref offset);
        }
        public static T ReadOne<T>(byte[] data, ref int offset) where T : IMeasureDecimal, new()
        {
            BinTimestamp binDate = new BinTimestamp();
            binDate.FromBin(data, ref offset);
            BinDecimal binValue = new BinDecimal();
            binValue.FromBin(data, ref offset);
            T measure = new T();
            measure.Date = binDate.DateTime;
            measure.Value = binValue.Value;
            return measure;
        }
        public static DateAndItemBytes ReadDateAndItemBytes(byte[] data, ref int offset)
        {
            int initial = offset;
            //Skip Date
            BinTimestamp binDate = new BinTimestamp();
            binDate.FromBin(data, ref offset);
            //Skip Value
            offset += 4;
            // After the timestamp and the 4-byte value skip, offset minus initial is the length of
            // the whole record.
            byte[] eventBytes = new byte[offset - initial];
            Array.Copy(data, initial, eventBytes, 0, eventBytes.Length);

            return new DateAndItemBytes { Date = binDate.DateTime, ItemBytes = eventBytes };
        }

        /// <summary>
        /// Assumes data holds a whole number of records. Empty input gives an empty list.
        /// </summary>
        internal static List<T> ReadAll<T>(byte[] data) where T : IMeasureDecimal, new()
        {
            List<T> ret = new List<T>();
            int offset = 0;
            while (offset < data.Length)
            {
                ret.Add(ReadOne<T>(data, ref offset));
            }
            return ret;
        }
    }
}
