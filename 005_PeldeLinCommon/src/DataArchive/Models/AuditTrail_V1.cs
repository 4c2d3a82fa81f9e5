/*
 * Converts audit trail records to and from a binary layout. Each record holds a timestamp, a
 * 16-bit type and one flag byte that says which of eight optional integer ids follow. Next come
 * the present ids in a fixed bit order, an info string and a length-prefixed details block.
 * GetBytes writes one record, ReadOne reads one back while moving a shared offset forward, and
 * ReadAll repeats ReadOne until the buffer is used up. ReadDateAndItemBytes walks a record without
 * building an object and returns its date with a copy of its raw bytes.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.DataArchive.Models
{
    public class AuditTrail_V1 : IDated, IAuditTrail
    {
        public DateTime DateAction { get; set; }
        public short Type { get; set; }
        public int? UserId { get; set; }
        public int? MonitoredUnitId { get; set; }
        public int? MeasuringPointId { get; set; }
        public int? DeviceId { get; set; }
        public int? AlarmThresholdId { get; set; }
        public int? AlarmTechnicalId { get; set; }
        public int? CommandId { get; set; }
        public int? UserActionId { get; set; }
        public string Info { get; set; }
        /// <summary>
        /// ReadOne leaves Details null when the stored length is zero, so an empty array written by
        /// GetBytes comes back as null.
        /// </summary>
        public byte[] Details { get; set; }

        /// <summary>
        /// Date is an alias for DateAction so the record can be handled through IDated, and setting
        /// either one changes the same value.
        /// </summary>
        public DateTime Date { get => DateAction; set => DateAction = value; }

        /// <summary>
        /// Parses records back to back from the start of data until the offset reaches the end. An
        /// empty array gives an empty list, and the loop assumes data holds only whole records.
        /// </summary>
        internal static List<T> ReadAll<T>(byte[] data) where T : IAuditTrail, new()
        {
            List<T> ret = new List<T>();
            int offset = 0;
            while (offset < data.Length)
            {
                T auditTrail = ReadOne<T>(data, ref offset);
                ret.Add(auditTrail);
            }
            return ret;
        }
        /// <summary>
        /// Reads one record at offset and leaves offset just past it, so repeated calls walk
        /// through a buffer. The field order here must stay the same as the order GetBytes writes.
        /// </summary>
        internal static T ReadOne<T>(byte[] data, ref int offset) where T : IAuditTrail, new()
        {
            T ret = new T();
            BinTimestamp binDate = new BinTimestamp();
            binDate.FromBin(data, ref offset);
            ret.DateAction = binDate.DateTime;
            BinInt16 binType = new BinInt16();
            binType.FromBin(data, ref offset);
            ret.Type = binType.Value;
            BinByte flagsBin = new BinByte();
            flagsBin.FromBin(data, ref offset);
            // Each bit of the flag byte marks one optional id, from bit 0 for UserId up to bit 7
            // for UserActionId. For example, a flag of 5 (bits 0 and 2) means exactly two 4-byte
            // ids follow: UserId, then MeasuringPointId.
            bool hasUserId = (flagsBin.Value & 1) == 1;
            bool hasMonitoredUnitId = (flagsBin.Value & 2) == 2;
            bool hasMeasuringPointId = (flagsBin.Value & 4) == 4;
            bool hasDeviceId = (flagsBin.Value & 8) == 8;
            bool hasAlarmThresholdId = (flagsBin.Value & 16) == 16;
            bool hasAlarmTechnicalId = (flagsBin.Value & 32) == 32;
            bool hasCommandId = (flagsBin.Value & 64) == 64;
            bool hasUserActionId = (flagsBin.Value & 128) == 128;
            // Present ids are read in rising bit order, matching the write order in GetBytes. An
            // absent id leaves its property null and uses no bytes.
            if (hasUserId)
            {
                ret.UserId = ReadInt32(data, ref offset);
            }
            if (hasMonitoredUnitId)
            {
                ret.MonitoredUnitId = ReadInt32(data, ref offset);
            }
            if (hasMeasuringPointId)
            {
                ret.MeasuringPointId = ReadInt32(data, ref offset);
            }
            if (hasDeviceId)
            {
                ret.DeviceId = ReadInt32(data, ref offset);
            }
            if (hasAlarmThresholdId)
            {
                ret.AlarmThresholdId = ReadInt32(data, ref offset);
            }
            if (hasAlarmTechnicalId)
            {
                ret.AlarmTechnicalId = ReadInt32(data, ref offset);
            }
            if (hasCommandId)
            {
                ret.CommandId = ReadInt32(data, ref offset);
            }
            if (hasUserActionId)
            {
                ret.UserActionId = ReadInt32(data, ref offset);
            }
            BinString65ko binInfo = new BinString65ko();
            binInfo.FromBin(data, ref offset);
            ret.Info = binInfo.Value;
            BinUInt16 binDetailLength = new BinUInt16();
            binDetailLength.FromBin(data, ref offset);
            // A zero length means no detail bytes follow, so nothing is read and Details stays
            // null.
            if (binDetailLength.Value > 0)
            {
                BinByteArray binDetail = new BinByteArray((int)binDetailLength.Value);
                binDetail.FromBin(data, ref offset);
                ret.Details = binDetail.Bytes;
            }
            return ret;
        }

        /// <summary>
        /// Returns the record's date and a copy of its raw bytes, moving offset past the record by
        /// skipping fields by size instead of decoding them. Every skipped size must match what the
        /// record holds, or later records in the same buffer would be read from the wrong position.
        /// </summary>
        public static IDateAndItemBytes ReadDateAndItemBytes(byte[] data, ref int offset)
        {
            // The start position is kept so the bytes from here to the final offset can be copied
            // out.
            int initial = offset;

            //Skip Date
            BinTimestamp binDate = new BinTimestamp();
            binDate.FromBin(data, ref offset);
            // Skips the 2-byte type.
            offset += 2;
            BinByte flagsBin = new BinByte();
            flagsBin.FromBin(data, ref offset);
            bool hasUserId = (flagsBin.Value & 1) == 1;
            bool hasMonitoredUnitId = (flagsBin.Value & 2) == 2;
            bool hasMeasuringPointId = (flagsBin.Value & 4) == 4;
            bool hasDeviceId = (flagsBin.Value & 8) == 8;
            bool hasAlarmThresholdId = (flagsBin.Value & 16) == 16;
            bool hasAlarmTechnicalId = (flagsBin.Value & 32) == 32;
            bool hasCommandId = (flagsBin.Value & 64) == 64;
            bool hasUserActionId = (flagsBin.Value & 128) == 128;
            // Each present id is a 4-byte integer, so a flag byte with three bits set skips 12
            // bytes in total across these checks.
            if (hasUserId)
            {
                offset += 4;
            }
            if (hasMonitoredUnitId)
            {
                offset += 4;
            }
            if (hasMeasuringPointId)
            {
                offset += 4;
            }
            if (hasDeviceId)
            {
                offset += 4;
            }
            if (hasAlarmThresholdId)
            {
                offset += 4;
            }
            if (hasAlarmTechnicalId)
            {
                offset += 4;
            }
            if (hasCommandId)
            {
                offset += 4;
            }
            if (hasUserActionId)
            {
                offset += 4;
            }

            BinUInt16 detailLength = new BinUInt16();
            detailLength.FromBin(data, ref offset);
            offset += (ushort)detailLength;

            BinUInt16 infoStringLength = new BinUInt16();
            infoStringLength.FromBin(data, ref offset);
            offset += (ushort)infoStringLength;

            // The slice runs from the record's first byte up to the offset reached after all the
            // skips.
            byte[] eventBytes = new byte[offset - initial];
            Array.Copy(data, initial, eventBytes, 0, eventBytes.Length);

            return new DateAndItemBytes { Date = binDate.DateTime, ItemBytes = eventBytes };
        }
        /// <summary>
        /// Writes one record as a 7-byte header (timestamp, type and flag byte), then the present
        /// ids, the info string, a 2-byte details length and the details.
        /// </summary>
        internal static byte[] GetBytes(IAuditTrail a)
        {
            // The flag byte is the last header byte. The new array starts as zeros, so each
            // present id only has to OR in its own bit.
            byte[] headerBytes = new byte[7];
            int offset = 0;
            BinTimestamp binDate = new BinTimestamp(a.DateAction);
            binDate.ToBin(headerBytes, ref offset);
            BinInt16 binType = new BinInt16(a.Type);
            binType.ToBin(headerBytes, ref offset);
            // Collects only the 4-byte values of present ids, in bit order. Their flag bits go
            // into headerBytes at the current offset instead.
            List<byte> flagsAndData = new List<byte>();
            if (a.UserId != null)
            {
                flagsAndData.AddRange(GetInt32(a.UserId.Value));
                // After the timestamp and type, offset points at the flag byte's position, and it
                // stays there for all the OR operations below.
                headerBytes[offset] |= 1;
            }
            if (a.MonitoredUnitId != null)
            {
                flagsAndData.AddRange(GetInt32(a.MonitoredUnitId.Value));
                headerBytes[offset] |= 2;
            }
            if (a.MeasuringPointId != null)
            {
                flagsAndData.AddRange(GetInt32(a.MeasuringPointId.Value));
                headerBytes[offset] |= 4;
            }
            if (a.DeviceId != null)
            {
                flagsAndData.AddRange(GetInt32(a.DeviceId.Value));
                headerBytes[offset] |= 8;
            }
            if (a.AlarmThresholdId != null)
            {
                flagsAndData.AddRange(GetInt32(a.AlarmThresholdId.Value));
                headerBytes[offset] |= 16;
            }
            if (a.AlarmTechnicalId != null)
            {
                flagsAndData.AddRange(GetInt32(a.AlarmTechnicalId.Value));
                headerBytes[offset] |= 32;
            }
            if (a.CommandId != null)
            {
                flagsAndData.AddRange(GetInt32(a.CommandId.Value));
                headerBytes[offset] |= 64;
            }
            if (a.UserActionId != null)
            {
                flagsAndData.AddRange(GetInt32(a.UserActionId.Value));
                headerBytes[offset] |= 128;
            }
            // The info string is encoded into its own buffer, sized by GetSize, so it can be added
            // after the ids.
            BinString65ko binInfoString = new BinString65ko(a.Info);
            int stringInfoOffset = 0;
            byte[] binStringInfoBytes = new byte[binInfoString.GetSize()];
            binInfoString.ToBin(binStringInfoBytes, ref stringInfoOffset);
            // A null Details is written as a length of 0.
            BinUInt16 binDetailLength = new BinUInt16(a.Details != null ? (ushort)a.Details.Length : (ushort)0);
            int lengthOffset = 0;
            byte[] binDetailLengthBytes = new byte[2];
            binDetailLength.ToBin(binDetailLengthBytes, ref lengthOffset);
            List<byte> resultBytes = new List<byte>();
            resultBytes.AddRange(headerBytes);
            resultBytes.AddRange(flagsAndData);
            resultBytes.AddRange(binStringInfoBytes);
            resultBytes.AddRange(binDetailLengthBytes);
            // Detail bytes are added only when there are some, so null and empty arrays give the
            // same output.
            if (a.Details != null && a.Details.Length > 0)
            {
                resultBytes.AddRange(a.Details);
            }
            return resultBytes.ToArray();
        }

        /// <summary>
        /// BitConverter uses the platform's byte order. GetInt32 and ReadInt32 both depend on it,
        /// so the writer and reader agree when their byte order is the same.
        /// </summary>
        private static byte[] GetInt32(int value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Reads four bytes at offset and moves past them, mirroring GetInt32.
        /// </summary>
        private static int ReadInt32(byte[] data, ref int offset)
        {
            int ret = BitConverter.ToInt32(data, offset);
            offset += 4;
            return ret;
        }
    }
}
