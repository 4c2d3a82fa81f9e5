/*
 * Uses the same encoding as Lg3ExtendedFloat over a smaller range: Value × 10^-Point, with at most
 * three decimals and magnitudes up to 99999. The float constructor clamps and quantizes, ToFloat
 * decodes, and ToString prints exactly Point decimals.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public struct Lg3Float : ICustomType
    {
        [NonSerialized]
        public const int Size = 20;

        public const float MinValue = -99998f;

        public const float MaxValue = 99999;

        private const float FloatNaN = -99999;

        private const int IntNaN = 99999;

        public int Point;

        public bool Sign;

        public int Value;

        [NonSerialized]
        public static Lg3Float NaN = new Lg3Float(sign: true, value: IntNaN, point: 0);

        public Lg3Float(bool sign, int value, int point)
        {
            Sign = sign;
            Value = value;
            Point = point;
        }

        public Lg3Float(float value)
        {
            if (float.IsNaN(value))
            {
                value = FloatNaN;
            }
            else if (value > MaxValue)
            {
                value = MaxValue;
            }
            else if (value < MinValue)
            {
                value = MinValue;
            }

            Sign = value < 0;

            float absValue = Math.Abs(value);
            // For example, 1234.5 gets Point 1 and Value 12345, and 0.2 gets Point 3 and Value
            // 200.
            if (absValue >= 10000.0f)
            {
                Point = 0;
            }
            else if (absValue >= 1000.0f)
            {
                Point = 1;
            }
            else if (absValue >= 100.0f)
            {
                Point = 2;
            }
            else
            {
                Point = 3;
            }

            Value = (int)Math.Round(Math.Abs(value) * Math.Pow(10, Point));
        }

        /// <summary>
        /// Return true if the object is not a number.
        /// </summary>
        public bool IsNaN()
        {
            return Value == IntNaN && Sign == true && Point == 0;
        }

        /// <summary>
        /// Returns a Ieee 754 float.
        /// </summary>
        public float ToFloat()
        {
            if (IsNaN())
            {
                return float.NaN;
            }

            return (float)(((Sign == true) ? -1 : 1) * Value * Math.Pow(10, -Point));
        }

        /// <summary>
        /// Builds a format such as "{0:0.000}" for Point 3, so 45 prints as 45.000 with the current
        /// culture's decimal separator. NaN decodes to float.NaN and prints the culture's NaN
        /// symbol.
        /// </summary>
        public override string ToString()
        {
            string format = "{0:0";

            if (Point > 0)
            {
                format += ".";
                for (int i = 0; i < Point; i++)
                {
                    format += "0";
                }
            }

            format += "}";

            return string.Format(format, ToFloat());
        }
    }
}
