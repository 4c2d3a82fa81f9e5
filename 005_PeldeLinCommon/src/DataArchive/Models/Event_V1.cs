/*
 * Encodes events as a timestamp, a type byte and a flag byte, followed by whichever of comment,
 * end date and user id are present, in that order. GetBytes builds one record, ReadOne decodes one
 * while moving a shared offset forward, and ReadAll repeats ReadOne over a whole buffer.
 * ReadDateAndItemBytes measures a record by skipping fields instead of decoding them, then returns
 * its date with a copy of its bytes. Date is an alias for DateEvent so the event works through
 * IDated.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.DataArchive.Models
{
    public class Event_V1 : IDated, IEvent
    {
        public DateTime DateEvent { get; set; }
        public byte Type { get; set; }
        public string Comments { get; set; }
        public DateTime? EndDate { get; set; }
        public int? User_Id { get; set; }

        public DateTime Date { get => DateEvent; set => DateEvent = value; }

        /// <summary>
        /// The skip sizes must match what GetBytes writes: 1 byte of type, the comment's length
        /// prefix plus its text, and 4 bytes each for the end date and user id. Any mismatch shifts
        /// every record that follows.
        /// </summary>
        public static IDateAndItemBytes ReadDateAndItemBytes(byte[] data, ref int offset)
        {
            int initial = offset;
            //Skip Date
            BinTimestamp binDate = new BinTimestamp();
            binDate.FromBin(data, ref offset);
            //Skip Type
            offset += 1;
            BinByte flagsBin = new BinByte();
            flagsBin.FromBin(data, ref offset);
            // The flag bits are 1 for comment, 2 for end date and 4 for user id. For example, a
            // flag of 6 skips 8 bytes after the flag byte: 4 for the end date and 4 for the user
            // id.
            bool hasComment = (flagsBin.Value & 1) == 1;
            bool hasEndDate = (flagsBin.Value & 2) == 2;
            bool hasUserId = (flagsBin.Value & 4) == 4;

            if (hasComment)
            {
                // Only the length prefix is read, and the text is then skipped by that many bytes.
                ushort length = BinString65ko.ReadLength(data, ref offset);
                offset += length;
            }
            if (hasEndDate)
            {
                offset += 4;
            }
            if (hasUserId)
            {
                offset += 4;
            }
            byte[] eventBytes = new byte[offset - initial];
            Array.Copy(data, initial, eventBytes, 0, eventBytes.Length);

            return new DateAndItemBytes { Date = binDate.DateTime, ItemBytes = eventBytes };
        }

        /// <summary>
        /// Writes into a large scratch buffer, then returns a copy of only the bytes actually used,
        /// up to offset.
        /// </summary>
        internal static byte[] GetBytes(IEvent evt)
        {
            byte[] bytes = new byte[65555];
            int offset = 0;
            BinTimestamp binDate = new BinTimestamp(evt.DateEvent);
            binDate.ToBin(bytes, ref offset);
            BinByte binType = new BinByte(evt.Type);
            binType.ToBin(bytes, ref offset);

            // The flag byte's position is reserved now, and its bits are set as each optional part
            // is written. The fresh buffer is all zeros, so bits that are never set stay 0.
            int flagsPos = offset;
            offset += 1;
            // A null Comments leaves the string out entirely, but an empty string is still written
            // with its flag set.
            if (evt.Comments != null)
            {
                BinString65ko binComment = new BinString65ko(evt.Comments);
                binComment.ToBin(bytes, ref offset);
                bytes[flagsPos] |= 1;
            }
            if (evt.EndDate != null)
            {
                BinTimestamp binEndDate = new BinTimestamp(evt.EndDate.Value);
                binEndDate.ToBin(bytes, ref offset);
                bytes[flagsPos] |= 2;
            }
            if (evt.User_Id != null)
            {
                BinInt32 binUserId = new BinInt32(evt.User_Id.Value);
                binUserId.ToBin(bytes, ref offset);
                bytes[flagsPos] |= 4;
            }
            byte[] data = new byte[offset];
            Array.Copy(bytes, 0, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Parses records back to back until the offset reaches the end. Empty input gives an empty
        /// list.
        /// </summary>
        internal static List<T> ReadAll<T>(byte[] data) where T : IEvent, new()
        {
            List<T> ret = new List<T>();
            int offset = 0;
            while (offset < data.Length)
            {
                T evt = ReadOne<T>(data, ref offset);
                ret.Add(evt);
            }
            return ret;
        }

        /// <summary>
        /// Reads fields in the same order GetBytes writes them. Optional fields that are absent
        /// stay null and use no bytes.
        /// </summary>
        private static T ReadOne<T>(byte[] data, ref int offset) where T : IEvent, new()
        {
            T ret = new T();
            BinTimestamp binDate = new BinTimestamp();
            binDate.FromBin(data, ref offset);
            ret.DateEvent = binDate.DateTime;
            BinByte binType = new BinByte();
            binType.FromBin(data, ref offset);
            ret.Type = binType.Value;
            BinByte flagsBin = new BinByte();
            flagsBin.FromBin(data, ref offset);
            bool hasComment = (flagsBin.Value & 1) == 1;
            bool hasEndDate = (flagsBin.Value & 2) == 2;
            bool hasUserId = (flagsBin.Value & 4) == 4;
            if (hasComment)
            {
                BinString65ko binComment = new BinString65ko();
                binComment.FromBin(data, ref offset);
                ret.Comments = binComment.Value;
            }
            if (hasEndDate)
            {
                BinTimestamp binEndDate = new BinTimestamp();
                binEndDate.FromBin(data, ref offset);
                ret.EndDate = binEndDate.DateTime;
            }
            if (hasUserId)
            {
                BinInt32 binUserId = new BinInt32();
                binUserId.FromBin(data, ref offset);
                ret.User_Id = binUserId.Value;
            }
            return ret;
        }
    }
}
