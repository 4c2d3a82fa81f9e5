/*
 * Packs a duration into one byte. The top two bits hold the unit code and the low six bits hold a
 * count. The main constructor rescales the input into coarser units until the count fits, and
 * InitValue sets the unit bits; Unit, Value and TimeSpan decode the byte back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Models
{
    public class TimeByte
    {
		[SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
		[NotI18n]
        public enum EnumTimeByteUnit : byte
        {
            Seconds = 0,
            Minutes = 1,
            Hours = 2,
            FiveMinutes = 3,
            /// <summary>
            /// InValue is never stored in the unit bits; it tells the constructor to take the value
            /// as the raw byte.
            /// </summary>
            InValue = 255
        }

        public static TimeByte MaxValue = new TimeByte(60, EnumTimeByteUnit.Hours);

        public byte ByteValue { get; private set; }

        public TimeByte(int value, EnumTimeByteUnit unit, bool isOldVersionTimeByte = false)
        {
            if(unit == EnumTimeByteUnit.InValue)
            {
                // In raw mode the whole byte is stored, so its top two bits are later read back as
                // the unit.
                if (value > 255) throw new FormatException("Value must be a byte");
                ByteValue = (byte)value;
                return;
            }

            // Zero or negative durations encode as byte 0, which is zero seconds.
            if (value <= 0)
            {
                ByteValue = 0;
                return;
            }

            // Each pass moves to a coarser unit and truncates. For example, 90 seconds becomes 1
            // minute, 90 minutes becomes 18 five-minute steps because 90 is not a multiple of 60,
            // and 3600 seconds becomes 60 minutes. A count above 60 in Hours throws
            // FormatException.
            while (value > 60)
            {
                if (unit == EnumTimeByteUnit.Seconds)
                {
                    unit = EnumTimeByteUnit.Minutes;
                    value = value / 60;
                }
                else if (unit == EnumTimeByteUnit.Minutes)
                {
                    if (value % 60 == 0)
                    {
                        unit = EnumTimeByteUnit.Hours;
                        value = value / 60;
                    }
                    else
                    {
                        unit = EnumTimeByteUnit.FiveMinutes;
                        value = value / 5;
                    }
                }
                else if (unit == EnumTimeByteUnit.FiveMinutes)
                {
                    // Steps convert to hours by dividing by 12 and truncating: 1000 minutes gives
                    // 200 steps, which gives 16 hours.
                    unit = EnumTimeByteUnit.Hours;
                    value = value / 12;
                }
                else throw new FormatException("Value must be between 0 and 63");
            }

            // Old-format mode avoids the five-minute unit: fewer than 12 steps become minutes (7
            // steps give 35), otherwise truncated hours (18 steps give 1).
            if (isOldVersionTimeByte && unit == EnumTimeByteUnit.FiveMinutes)
            {
                if (value < 12)
                {
                    unit = EnumTimeByteUnit.Minutes;
                    value *= 5;
                }
                else
                {
                    unit = EnumTimeByteUnit.Hours;
                    value /= 12;
                }
            }

            // The mask keeps the count out of the two unit bits.
            value = value & 0b00111111;
            //On set et prépare la valeur réelle du byte ByteValue.
            InitValue((byte)value, unit);
        }

        public TimeByte(byte byteValue)
        {
            ByteValue = byteValue;
        }

        /// <summary>
        /// ORs the unit code into the top two bits: 18 five-minute steps give 0b11010010.
        /// </summary>
        private void InitValue(byte value, EnumTimeByteUnit unit)
        {
            switch(unit)
            {
                case EnumTimeByteUnit.Seconds:
                    ByteValue = (byte)(value | 0b00000000);
                    return;
                case EnumTimeByteUnit.Minutes:
                    ByteValue = (byte)(value | 0b01000000);
                    return;
                case EnumTimeByteUnit.Hours:
                    ByteValue = (byte)(value | 0b10000000);
                    return;
                case EnumTimeByteUnit.FiveMinutes:
                    ByteValue = (byte)(value | 0b11000000);
                    return;
            }
        }

        public EnumTimeByteUnit Unit
        {
            get
            {
                // Shifting right by six bits leaves only the two unit bits, so the result is
                // always between 0 and 3.
                return (EnumTimeByteUnit)(ByteValue >> 6);
            }
        }

        public byte Value
        {
            get
            {
                //On supprime les deux premiers bits qui correspondent à l'unité de valeur
                return (byte)(ByteValue & 0b00111111);
            }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                switch (Unit)
                {
                    case EnumTimeByteUnit.Seconds: return new TimeSpan(0, 0, 0, Value);
                    case EnumTimeByteUnit.Minutes: return new TimeSpan(0, 0, Value, 0);
                    case EnumTimeByteUnit.Hours: return new TimeSpan(0, Value, 0, 0);
                    // Five-minute steps are expanded to minutes: a Value of 18 gives 90 minutes.
                    case EnumTimeByteUnit.FiveMinutes: return new TimeSpan(0, 0, Value * 5, 0);
                }
                return new TimeSpan(0, 0, 0, 0);
            }
        }
    }
}
