/*
 * Packs and unpacks values at arbitrary bit addresses inside byte frames, with bit 0 meaning the
 * lowest bit of byte 0, as BitArray numbers them. The write overloads turn each value into
 * little-endian bytes and funnel into the byte[] SetValue, which returns a modified copy, so
 * callers must keep the returned array. Record overloads (Measurement, Lg3Event, Alarm) write
 * fields one after another, advancing the bit address by each field's width. The matching To*
 * readers walk the same layouts through GetValue, which extracts bits into a zero-padded buffer so
 * BitConverter can read short fields.
 */
using System;
using System.Collections;
using System.Text;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.Misc
{
    public class CustomBitConverter
    {
        /// <summary>
        /// Bit width of the acquisition origin field, the same 3 bits ToAcquisitionOrigin and
        /// ToMeasurement read.
        /// </summary>
        public const int AcquisitionOriginSize = 3;

        public const int AlarmTypeSize = 3;

        /// <summary>
        /// Address counts bits, so address 9 is bit 1 of byte 1.
        /// </summary>
        public static bool ToBoolean(byte[] value, int address)
        {
            BitArray bitArray = new BitArray(value);

            return bitArray[address];
        }

        internal static byte[] GetBytes(Lg3Float data)
        {
            // Layout of the 20-bit field: bit 0 is the sign, the value starts at bit 1, and the
            // point sits at bit 18. For example, Sign true, Value 5, Point 2 gives 2<<18 | 5<<1 |
            // 1 = 524299.
            int val = data.Point << 18 | (data.Value << 1 | (data.Sign ? 1 : 0));
            return BitConverter.GetBytes((uint)val);
        }

        internal static byte[] GetBytes(Lg3ExtendedFloat data)
        {
            // Layout of the 29-bit field: bit 0 is the sign, bits 1 to 25 hold the value and bits
            // 26 to 28 hold the point, as ToLg3ExtendedFloat reads them back.
            int val = data.Point << 26 | (data.Value << 1 | (data.Sign ? 1 : 0));
            return BitConverter.GetBytes((uint)val);
        }

        internal static byte[] GetBytes(int[][] data)
        {
            // Seven days of 24 two-bit cells make 336 bits, or 42 bytes, with four hours per byte
            // starting at the low bits. For example, day 0, hour 1 with value 2 sets bits 2-3 of
            // byte 0, giving 0x08.
            byte[] frame = new byte[(24 * 7) / 4];
            byte byteIndex = 0, cellIndex = 0;
            for (int j = 0; j < 7; j++)
            {
                for (int i = 0; i < 24; i++)
                {
                    // Expects seven rows of at least 24 entries each, otherwise indexing throws.
                    byte value = (byte)data[j][i];
                    frame[byteIndex] |= (byte)(value << cellIndex * 2);
                    cellIndex++;
                    if (cellIndex == 4)
                    {
                        cellIndex = 0;
                        byteIndex++;
                    }
                }
            }
            return frame;
        }

        internal static byte[] GetBytes(string data)
        {
            return Encoding.GetEncoding(1252).GetBytes(data);
        }

        /// <summary>
        /// Size is in bits. Because BitConverter output is little-endian, only the lowest size bits
        /// of the value are written.
        /// </summary>
        internal static byte[] SetValue(byte[] frame, int value, int address, short size)
        {
            return SetValue(frame, BitConverter.GetBytes(value), address, size);
        }

        internal static byte[] SetValue(byte[] frame, bool value, int address)
        {
            // The single byte from BitConverter is 1 or 0, and only its bit 0 is copied.
            return SetValue(frame, BitConverter.GetBytes(value), address, 1);
        }

        internal static byte[] SetValue(byte[] frame, int value, int address)
        {
            return SetValue(frame, BitConverter.GetBytes(value), address, 32);
        }

        internal static byte[] SetValue(byte[] frame, uint value, int address)
        {
            return SetValue(frame, BitConverter.GetBytes(value), address, 32);
        }

        internal static byte[] SetValue(byte[] frame, ushort value, int address)
        {
            return SetValue(frame, BitConverter.GetBytes(value), address, 16);
        }

        /// <summary>
        /// Measurement layout: 32-bit Unix date, 20-bit Lg3Float, 1-bit status and 3-bit origin, 56
        /// bits in all, mirrored by ToMeasurement.
        /// </summary>
        internal static byte[] SetValue(byte[] frame, Measurement measurement, int address)
        {
            frame = SetValue(frame, CTimeConverter.ConvertToCTime(measurement.Date), address);
            address += 32;
            frame = SetValue(frame, measurement.Value, address);
            address += 20;
            frame = SetValue(frame, measurement.Status, address);
            address++;
            frame = SetValue(frame, (byte)measurement.Origin, address, 3);
            address += 3;

            return frame;
        }

        /// <summary>
        /// Event layout: 32-bit date, 7-bit type and 32-bit detail, 71 bits, mirrored by ToEvent.
        /// </summary>
        internal static byte[] SetValue(byte[] frame, Lg3Event lg3Event, int address)
        {
            frame = SetValue(frame, CTimeConverter.ConvertToCTime(lg3Event.Date), address);
            address += 32;
            frame = SetValue(frame, (byte)lg3Event.EventType, address, 7);
            address += 7;
            frame = SetValue(frame, lg3Event.Detail, address);
            address += 32;

            return frame;
        }

        /// <summary>
        /// Alarm layout: 32-bit date, 20-bit value, 1-bit status, 7-bit origin and 6-bit id, 66
        /// bits, mirrored by ToAlarm.
        /// </summary>
        internal static byte[] SetValue(byte[] frame, Alarm alarm, int address)
        {
            frame = SetValue(frame, CTimeConverter.ConvertToCTime(alarm.Date), address);
            address += 32;
            frame = SetValue(frame, alarm.Value, address);
            address += 20;
            frame = SetValue(frame, alarm.Status, address);
            address++;
            frame = SetValue(frame, (byte)alarm.Origin, address, 7);
            address += 7;
            frame = SetValue(frame, alarm.Id, address, 6);
            address += 6;

            return frame;
        }

        internal static byte[] SetValue(byte[] frame, byte value, int address)
        {
            return SetValue(frame, new[] { value }, address, 8);
        }

        internal static byte[] SetValue(byte[] frame, Lg3Float value, int address)
        {
            // 20 bits, matching the packing in GetBytes(Lg3Float).
            int size = 2 + 8 + 8 + 2;

            return SetValue(frame, GetBytes(value), address, (short)size);
        }

        internal static byte[] SetValue(byte[] frame, Lg3ExtendedFloat value, int address)
        {
            // 29 bits, matching the packing in GetBytes(Lg3ExtendedFloat).
            int size = 2 + 8 + 16 + 3;

            return SetValue(frame, GetBytes(value), address, (short)size);
        }

        internal static byte[] SetValue(byte[] frame, int[][] value, int address)
        {
            return SetValue(frame, GetBytes(value), address, (24 * 7) * 2);
        }

        internal static byte[] SetValue(byte[] frame, string value, int address, short size)
        {
            // Size is in bits and each character takes one byte, so an 88-bit field holds 11
            // characters. Shorter strings are padded with zero bytes and longer ones are cut off.
            int sizeInChar = size / 8;
            var bytes = GetBytes(value);
            var valueInBytes = new byte[sizeInChar];
            for (int i = 0; i < sizeInChar; i++)
            {
                valueInBytes[i] = i < value.Length ? bytes[i] : (byte)0;
            }
            return SetValue(frame, valueInBytes, address, size);
        }

        /// <summary>
        /// Copies bits 0 to size-1 of value into frame bits address onward. The value must hold at
        /// least size bits and the frame at least address+size bits, or the BitArray indexer
        /// throws. The input frame is left unchanged and a new array is returned.
        /// </summary>
        internal static byte[] SetValue(byte[] frame, byte[] value, int address, short size)
        {
            BitArray valueToSet = new BitArray(value);

            BitArray frameToSet = new BitArray(frame);
            for (int i = 0; i < size; i++)
            {
                frameToSet[address + i] = valueToSet[i];
            }

            byte[] result = new byte[frame.Length];
            frameToSet.CopyTo(result, 0);

            return result;
        }

        internal static AcquisitionOrigin ToAcquisitionOrigin(byte[] value, int address)
        {
            // Reads the 3-bit origin field and casts its low byte to the enum.
            var res = GetValue(value, address, 3);
            return res == null ? AcquisitionOrigin.Acquisition : (AcquisitionOrigin)res[0];
        }

        internal static Alarm ToAlarm(byte[] frame, int address)
        {
            var alarm = new Alarm();
            alarm.Date = CTimeConverter.ConvertCTime(ToUInt32(frame, address));
            address += 32;
            alarm.Value = ToLg3Float(frame, address);
            address += 20;
            alarm.Status = ToBoolean(frame, address);
            address++;
            // Origin is read as a 7-bit field and cast to EventType, the width SetValue(Alarm)
            // writes.
            alarm.Origin = (EventType)ToByte(frame, address, 7);
            address += 7;
            alarm.Id = ToByte(frame, address, 6);

            return alarm;
        }

        internal static byte ToByte(byte[] value, int address)
        {
            var res = GetValue(value, address, 8);
            return res == null ? (byte)0 : res[0];
        }

        /// <summary>
        /// Meant for fields of at most 8 bits, since only the first extracted byte is returned.
        /// </summary>
        internal static byte ToByte(byte[] value, int address, short size)
        {
            return GetValue(value, address, size)[0];
        }

        internal static Lg3Event ToEvent(byte[] frame, int address)
        {
            var lg3Event = new Lg3Event();
            lg3Event.Date = CTimeConverter.ConvertCTime(ToUInt32(frame, address));
            address += 32;
            lg3Event.EventType = (EventType)ToByte(frame, address, 7);
            address += 7;
            lg3Event.Detail = ToUInt32(frame, address);
            address += 32;

            return lg3Event;
        }

        internal static short ToInt16(byte[] value, int address, short size)
        {
            // The sign is not extended for fields narrower than 16 bits, so a 12-bit field of all
            // ones reads as 4095.
            return BitConverter.ToInt16(GetValue(value, address, size), 0);
        }

        internal static Lg3ExtendedFloat ToLg3ExtendedFloat(byte[] frame, int address)
        {
            Lg3ExtendedFloat lg3Float;

            int size = 2 + 8 + 16 + 3;
            var rawValue = GetValue(frame, address, (short)size);
            uint bits = BitConverter.ToUInt32(rawValue, 0);

            // Shifting left then right by 31 isolates bit 0, the sign.
            uint sign = (bits << 31) >> 31;
            // Bits 1 to 25 hold the value and bits 26 to 28 the point, inverting
            // GetBytes(Lg3ExtendedFloat).
            uint value = (bits >> 1) & 0x1FFFFFF;
            uint point = (bits >> 26) & 7;
            point = point > 7 ? 7 : point;

            lg3Float.Sign = (sign != 0);
            lg3Float.Value = (int)value;
            lg3Float.Point = (int)point;

            return lg3Float;
        }

        internal static Lg3Float ToLg3Float(byte[] frame, int address)
        {
            Lg3Float lg3Float;

            int size = 2 + 8 + 8 + 2;
            var rawValue = GetValue(frame, address, (short)size);
            uint bits = BitConverter.ToUInt32(rawValue, 0);

            uint sign = (bits << 31) >> 31;
            // Shifting left by 14 drops bits 18 and up, and shifting right by 15 drops bit 0,
            // leaving the 17 value bits 1 to 17.
            uint value = bits << 14 >> 15;
            // Shifting left by 12 drops bits 20 and up, and shifting right by 30 keeps the two
            // point bits 18 and 19.
            uint point = bits << 12 >> 30;

            lg3Float.Sign = (sign != 0);
            lg3Float.Value = (int)value;
            lg3Float.Point = (int)point;

            return lg3Float;
        }

        internal static Measurement ToMeasurement(byte[] value, int address)
        {
            var measurement = new Measurement();
            measurement.Date = CTimeConverter.ConvertCTime(ToUInt32(value, address));
            address += 32;
            measurement.Value = ToLg3Float(value, address);
            address += 20;
            measurement.Status = ToBoolean(value, address);
            address++;
            measurement.Origin = (AcquisitionOrigin)ToByte(value, address, 3);

            return measurement;
        }

        /// <summary>
        /// Layout: 32-bit serial, 8-bit alarm status, 20-bit value, 6-bit channel, an 11-character
        /// name and a 4-character unit, 186 bits in all.
        /// </summary>
        internal static RemoteDisplayMeasurement ToRemoteDisplayMeasurement(byte[] value, int address)
        {
            var remoteDisplayMeasurement = new RemoteDisplayMeasurement();
            remoteDisplayMeasurement.ProbeSerialNumber = ToUInt32(value, address, 32);
            address += 32;
            remoteDisplayMeasurement.AlarmStatus = ToByte(value, address, 8);
            address += 8;
            remoteDisplayMeasurement.LastMeasurement = ToLg3Float(value, address);
            address += 20;
            remoteDisplayMeasurement.Channel = ToByte(value, address, 6);
            address += 6;
            remoteDisplayMeasurement.Name = ToString(value, address, 88);
            address += 88;
            remoteDisplayMeasurement.Unit = ToString(value, address, 32);

            return remoteDisplayMeasurement;
        }

        /// <summary>
        /// Inverse of GetBytes(int[][]): each of the 42 bytes yields four two-bit cells from low to
        /// high, and hour 23 wraps to hour 0 of the next day. For example, byte 0x08 puts 2 into
        /// day 0, hour 1.
        /// </summary>
        internal static int[][] ToPlanning(byte[] frame, int address)
        {
            int[][] result = new int[7][];
            for (int j = 0; j < 7; j++)
            {
                result[j] = new int[24];
            }
            byte[] bytes = GetValue(frame, address, (24 * 7) * 2);
            int dayOfWeek = 0;
            int hoursOfDay = 0;

            for (int i = 0; i < (24 * 7) * 2 / 8; i++)
            {
                for (int j = 0; j < 8 / 2; j++)
                {
                    int mask = 3 << j * 2;
                    result[dayOfWeek][hoursOfDay] = (bytes[i] & mask) >> j * 2;
                    if (hoursOfDay == 23)
                    {
                        hoursOfDay = 0;
                        dayOfWeek++;
                    }
                    else
                    {
                        hoursOfDay++;
                    }
                }
            }
            return result;
        }

        internal static sbyte ToSByte(byte[] value, int address, short size)
        {
            // Only the first byte is cast, so fields narrower than 8 bits are not sign-extended.
            return (sbyte)GetValue(value, address, size)[0];
        }

        internal static sbyte ToSByte(byte[] value, int address)
        {
            return (sbyte)GetValue(value, address, 8)[0];
        }

        internal static string ToString(byte[] value, int address, short size)
        {
            var result = GetValue(value, address, size);
            // Decodes code page 1252 bytes and keeps the text before the first NUL, dropping the
            // zero padding that SetValue(string) adds.
            return Encoding.GetEncoding(1252).GetString(result).Split('\0')[0].Trim('\0');
        }

        internal static ushort ToUInt16(byte[] value, int address, short size)
        {
            return BitConverter.ToUInt16(GetValue(value, address, size), 0);
        }

        internal static ushort ToUInt16(byte[] value, int address)
        {
            return BitConverter.ToUInt16(GetValue(value, address, 16), 0);
        }

        internal static uint ToUInt32(byte[] value, int address, short size)
        {
            return BitConverter.ToUInt32(GetValue(value, address, size), 0);
        }

        internal static uint ToUInt32(byte[] value, int address)
        {
            return BitConverter.ToUInt32(GetValue(value, address, 32), 0);
        }

        /// <summary>
        /// Returns at least four bytes, so callers can pass the result to BitConverter.ToUInt32
        /// even for short fields. Bits above size are zero.
        /// </summary>
        private static byte[] GetValue(byte[] value, int address, short size)
        {
            // The byte index and the bit offset within it locate the field start, and
            // nbOfNeededBytes is size/8 rounded up.
            int beginningIndex = address / 8;
            int modulo = (byte)(address % 8);
            int nbOfNeededBytes = ((size - 1) / 8) + 1;
            var output = new byte[nbOfNeededBytes < 4 ? 4 : nbOfNeededBytes];
            for (int i = 0; i < nbOfNeededBytes; i++)
            {
                //Get first part of next byte
                byte left = (byte)(value[beginningIndex + i] >> modulo);
                byte right = 0;
                //If this byte is not the last value
                if (beginningIndex + i + 1 < value.Length)
                {
                    //Get second part of the next byte
                    right = (byte)(value[beginningIndex + i + 1] << 8 - modulo);
                }
                //Combine the two byte parts
                output[i] = (byte)(left | right);
                //If is the last byte
                if (i == nbOfNeededBytes - 1)
                {
                    // Shifting left then right inside byte casts clears bits past size. For
                    // example, address 10 and size 3 give index 1 and offset 2; the byte is
                    // shifted by 5 both ways, keeping 3 bits. When size is a multiple of 8, the
                    // shift is 0 and nothing is cleared.
                    int shift = (i) * 8;
                    //Clear extra bits
                    output[i] = (byte)(output[i] << 8 - (size - shift));
                    output[i] = (byte)(output[i] >> 8 - (size - shift));
                }
            }

            return output;
        }
    }
}
