/*
 * Encodes a float as a sign, an integer magnitude and a decimal-place count, so the value is Value
 * × 10^-Point, with one pattern reserved for NaN. The float constructor clamps, picks Point so the
 * integer keeps up to seven digits, and rounds. ToFloat reverses this, and ToString prints the
 * decoded float.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public struct Lg3ExtendedFloat : ICustomType
    {
        [NonSerialized]
        public const int Size = 29;

        public const float MinValue = -999999.8f;

        public const float MaxValue = 999999.9f;

        private const float FloatNaN = -999999.9f;

        private const int IntNaN = 9999999;

        public int Point;

        public bool Sign;

        public int Value;

        /// <summary>
        /// The NaN pattern (Sign true, Value 9999999, Point 1) decodes to -999999.9, the same as
        /// FloatNaN. MinValue stops one step short, so a clamped number never produces this
        /// pattern.
        /// </summary>
        [NonSerialized]
        public static Lg3ExtendedFloat NaN = new Lg3ExtendedFloat(sign: true, value: IntNaN, point: 1);

        public Lg3ExtendedFloat(bool sign, int value, int point)
        {
            Sign = sign;
            Value = value;
            Point = point;
        }

        public Lg3ExtendedFloat(float value)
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
            // Point shrinks as the magnitude grows, so Value stays below 10^7. For example, 12.345
            // gets Point 5 and Value 1234500, and 0.5 gets Point 7 and Value 5000000.
            if (absValue >= 1000000.0f)
            {
                Point = 0;
            }
            else if (absValue >= 100000.0f)
            {
                Point = 1;
            }
            else if (absValue >= 10000.0f)
            {
                Point = 2;
            }
            else if (absValue >= 1000.0f)
            {
                Point = 3;
            }
            else if (absValue >= 100.0f)
            {
                Point = 4;
            }
            else if (absValue >= 10.0f)
            {
                Point = 5;
            }
            else if (absValue >= 1.0f)
            {
                Point = 6;
            }
            else
            {
                Point = 7;
            }

            Value = (int)Math.Round(Math.Abs(value) * Math.Pow(10, Point));
        }

        /// <summary>
        /// Return true if the object is not a number.
        /// </summary>
        public bool IsNaN()
        {
            // All three fields must match. A float NaN passed to the constructor matches, because
            // -999999.9 rounds to Value 9999999 with Point 1.
            return Value == IntNaN && Sign == true && Point == 1;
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

        public override string ToString()
        {
            return ToFloat().ToString();
        }
    }
}
