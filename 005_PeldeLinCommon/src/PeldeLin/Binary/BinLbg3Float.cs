/*
 * Packs a signed decimal number into three bytes as a sign bit, a 17-bit magnitude and a 2-bit
 * count of decimal places (0..3), so the value equals magnitude × 10^-point. InitFromFloat clamps
 * its input to the range -99998..99999 and chooses point from the size of the value, and FromBin
 * and ToBin unpack and pack the bit fields. NaN is any magnitude of 99999 with point 0. The
 * getters report it as float.NaN, 99999, null or Lg3Float.NaN.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Utils;
using System;
using System.Text;

namespace PeldeLin.Binary
{
    public class BinLbg3Float : IBinReadableWritable
    {
        /// <summary>
        /// Only three bytes are read and written. The fourth byte of the 32-bit word is not part of
        /// the encoding.
        /// </summary>
        private const int LG3_FLOAT_SIZE = 3;  //32bit = 3 octet sur 4 (None Aligné)
        public const float MaxValue = 99999f;
        public const float MinValue = -99998f;
        public const float FloatNaN = -99999f;
        public const Int32 IntNaN = 99999;

        int point;
        bool sign;
        int value;

        public float FloatValue
        {
            get
            {
                if (IsNaN)
                {
                    return float.NaN;
                }

                return (float)((sign == true ? -1 : 1) * value * Math.Pow(10, -point));
            }
            set
            {
                InitFromFloat(value);
            }
        }

        public decimal DecimalValue
        {
            get
            {
                if (IsNaN)
                {
                    return IntNaN;
                }
         
                return Convert.ToDecimal((sign == true ? -1 : 1) * value * Math.Pow(10, -point));
            }
            set
            {
                InitFromFloat((float)value);
            }
        }

        public decimal? DecimalValueNullable
        {
            get
            {
                if (IsNaN)
                {
                    return null;
                }

                return (decimal)((sign == true ? -1 : 1) * value * Math.Pow(10, -point));
            }
        }

        public bool IsNaN
        {
            get
            {
                // The sign is not checked, so 99999 with point 0 counts as NaN whether it is
                // positive or negative.
                return (this.value == IntNaN && this.point == 0);
            }
        }

        public Lg3Float Lg3Float
        {
            get
            {
                if (IsNaN)
                {
                    return Lg3Float.NaN;
                }
                else
                {
                    return new Lg3Float(sign, value, point);
                }
            }
        }

        public BinLbg3Float()
        {
            this.sign = false;
            this.point = 0;
            this.value = 0;
        }

        public BinLbg3Float(Lg3Float lg3Float)
        {
            this.point = lg3Float.Point;
            this.sign = lg3Float.Sign;
            this.value = lg3Float.Value;
        }

        public BinLbg3Float(decimal? _value)
        {
            // A decimal equal to IntNaN is treated as NaN, matching what DecimalValue returns for
            // NaN.
            if (_value.HasValue && (_value.Value != IntNaN))
            {
                this.InitFromFloat((float)_value.Value);
            }
            else
            {
                this.InitFromFloat(float.NaN);
            }
        }

        public BinLbg3Float(float _value)
        {
            this.InitFromFloat(_value);
        }

        private void InitFromFloat(float @value)
        {
            float _value = @value;

            //gestion borne max
            if (float.IsNaN(@value))
            {
                _value = BinLbg3Float.FloatNaN;
            }
            else if (_value > BinLbg3Float.MaxValue)
            {
                _value = BinLbg3Float.MaxValue;
            }
            else if (_value < BinLbg3Float.MinValue)
            {
                _value = BinLbg3Float.MinValue;
            }

            this.sign = _value < 0;

            float absValue = Math.Abs(_value);

            // Point is chosen from the size of the value: 12.345 gives point 3 and value 12345,
            // while 1234.5 gives point 1 and value 12345.
            if (absValue >= 10000)
            {
                point = 0;
            }
            else if (absValue >= 1000)
            {
                point = 1;
            }
            else if (absValue >= 100)
            {
                point =2;
            }
            else
            {
                point = 3;
            }

            // Convert.ToInt32 on a double rounds half to even.
            this.value = Convert.ToInt32(Math.Abs(_value) * Math.Pow(10, point));
        }

        public void FromBin(byte[] frame, ref int offset)
        {
            // The three bytes are padded with a zero high byte to form a 32-bit word.
            var lg3Float = BitConverter.ToUInt32(new byte[] { frame[offset + 0], frame[offset + 1], frame[offset + 2], 0 }, 0);

            // The shifts isolate the fields. The first keeps bit 0, the sign.
            var sign = ((lg3Float << 31) >> 31);
            // Shifting left 14 keeps bits 0..17, and shifting right 15 then leaves bits 1..17, the
            // 17-bit magnitude.
            var value = ((lg3Float << 14) >> 15);
            // Shifting left 12 keeps bits 0..19, and shifting right 30 then leaves bits 18..19,
            // the point.
            var point = ((lg3Float << 12) >> 30);

            this.point = (int)point;
            this.value = (int)value;
            this.sign = sign == 1;

            offset = offset + this.GetSize();
        }

        public int GetSize()
        {
            return LG3_FLOAT_SIZE;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            try
            {
                // This mirrors FromBin: point at bit 18, magnitude at bit 1, sign at bit 0. Only
                // the low three bytes are copied.
                byte[] tmp = BitConverter.GetBytes((uint)((point << 18) | (value << 1) | (sign ? 1 : 0)));

                data[offset++] = tmp[0];
                data[offset++] = tmp[1];
                data[offset++] = tmp[2];
            }
            catch (Exception ex)
            {
                // An exception, such as data too short, is logged and not rethrown. The offset may
                // then have advanced partway.
                Logger.Exception(ex);
            }
        }
    }
}
