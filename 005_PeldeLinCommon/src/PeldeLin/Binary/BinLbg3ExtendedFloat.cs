/*
 * Packs a signed decimal number into four bytes as a sign bit, a 25-bit magnitude and a 3-bit
 * count of decimal places, so the value equals magnitude × 10^-Point. InitFromFloat clamps its
 * input to ±999999.9 and picks the largest Point that keeps the magnitude within seven digits.
 * FromBin and ToBin unpack and pack the bit fields. NaN is a reserved pattern, a negative sign
 * with magnitude 9999999, and the getters turn it into float.NaN, 9999999 or null.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Common.Utils;
using System;
using System.Text;

namespace PeldeLin.Binary
{
    public class BinLbg3ExtendedFloat : IBinReadableWritable
    {
        private const int LG3_EXTENDED_FLOAT = 4; // 32bit = 4octet
        public const float MaxValue = 999999.9f;
        public const float MinValue = -999999.8f;
        private const float FloatNaN = -999999.9f;
        private const Int32 IntNaN = 9999999;

        /// <summary>
        /// Number of decimal places, 0..7. Bits 26..28 on the wire.
        /// </summary>
        public int Point;
        public bool Sign;
        /// <summary>
        /// Unsigned magnitude. Bits 1..25 on the wire, so at most 33554431.
        /// </summary>
        public Int32 Value;

        public float FloatValue
        {
            get
            {
                if (IsNaN())
                {
                    return float.NaN;
                }

                return (float)((Sign ? -1 : 1) * Value * Math.Pow(10, -Point));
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
                if (IsNaN())
                {
                    // NaN comes back as 9999999. The decimal? constructor maps that same number
                    // back to NaN, so the pair round-trips.
                    return IntNaN;
                }

                return (decimal)((Sign ? -1 : 1) * Value * Math.Pow(10, -Point));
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
                if (IsNaN())
                {
                    return null;
                }

                return (decimal)((Sign ? -1 : 1) * Value * Math.Pow(10, -Point));
            }
        }

        public bool IsNaN()
        {
            // FloatNaN (-999999.9) encodes as Sign true with Point 1 and Value 9999999, which is
            // exactly this pattern.
            return (Value == IntNaN && Sign == true);
        }

        public Lg3ExtendedFloat Lg3ExtendedFloat
        {
            get
            {
                return new Lg3ExtendedFloat(Sign, Value, Point);
            }
        }

        public BinLbg3ExtendedFloat()
        {
            Sign = false;
            Point = 0;
            Value = 0;
        }

        public BinLbg3ExtendedFloat(Lg3ExtendedFloat lg3ExtendedFloat)
        {
            Point = lg3ExtendedFloat.Point;
            Sign = lg3ExtendedFloat.Sign;
            Value =lg3ExtendedFloat.Value;
        }

        public BinLbg3ExtendedFloat(decimal? _value)
        {
            // A decimal equal to IntNaN is treated as NaN, matching what DecimalValue returns for
            // NaN.
            if (_value.HasValue && (_value.Value != (decimal)IntNaN))
            {
                this.InitFromFloat((float)_value.Value);
            }
            else
            {
                this.InitFromFloat(float.NaN);
            }
        }

        public BinLbg3ExtendedFloat(float _value)
        {
            this.InitFromFloat(_value);
        }

        private void InitFromFloat(float _value)
        {
            //gestion borne max
            if (float.IsNaN(_value))
            {
                // NaN is replaced by the reserved negative value, which the steps below turn into
                // the NaN bit pattern.
                _value = FloatNaN;
            }
            else if (_value > MaxValue)
            {
                _value = MaxValue;
            }
            else if (_value < MinValue)
            {
                _value = MinValue;
            }

            // The sign is kept apart, and the magnitude below is always built from the absolute
            // value.
            Sign = _value < 0;

            float absValue = Math.Abs(_value);

            // Each decade of the absolute value lowers Point by one, keeping the magnitude at
            // about seven digits. For example, 12.5 gives Point 5 and Value 1250000, and 0.5 gives
            // Point 7 and Value 5000000.
            if (absValue >= 1000000)
            {
                Point = 0;
            }
            else if (absValue >= 100000)
            {
                Point = 1;
            }
            else if (absValue >= 10000)
            {
                Point = 2;
            }
            else if (absValue >= 1000)
            {
                Point = 3;
            }
            else if (absValue >= 100)
            {
                Point = 4;
            }
            else if (absValue >= 10)
            {
                Point = 5;
            }
            else if (absValue >= 1)
            {
                Point = 6;
            }
            else
            {
                Point = 7;
            }

            // Math.Round on a double uses round-half-to-even.
            Value = (int)Math.Round(Math.Abs(_value) * Math.Pow(10, Point));
        }

        public void FromBin(byte[] frame, ref int offset)
        {
            // The four bytes are combined in the machine's byte order by BitConverter.
            var lg3Float = BitConverter.ToUInt32(new byte[] { frame[offset + 0], frame[offset + 1], frame[offset + 2], frame[offset + 3] }, 0);

            // Bit 0 is the sign, bits 1..25 the magnitude, and bits 26..28 the point. Higher bits
            // are ignored.
            var sign = lg3Float & 1u;
            var value = (lg3Float >> 1) & 0x1FFFFFFu;
            var point = (lg3Float >> 26) & 7u;

            point = point > 7 ? (uint)7 : point;
            
            Sign = sign != 0;
            Value = (int)value;
            Point = (int)point;

            // Offset moves by four only after all fields are set.
            offset = offset + this.GetSize();
        }

        public int GetSize()
        {
            return 4;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            try
            {
                // This reverses the layout that FromBin unpacks.
                byte[] tmp = BitConverter.GetBytes((uint)((Point << 26) | (Value << 1) | (Sign ? 1 : 0)));

                data[offset++] = tmp[0];
                data[offset++] = tmp[1];
                data[offset++] = tmp[2];
                data[offset++] = tmp[3];
            }
            catch (Exception e)
            {
                // An exception, such as data too short for four bytes, is logged and not rethrown.
                // The offset may then have advanced partway.
                Logger.Exception(e);
            }
        }
    }
}
