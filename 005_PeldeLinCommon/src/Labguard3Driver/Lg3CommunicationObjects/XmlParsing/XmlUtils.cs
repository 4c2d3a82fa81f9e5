/*
 * Converts a parameter's string Value into typed values using each type's TryParse. A failed parse
 * silently yields the type's default (false, 0 or DateTime.MinValue), except for the Lg3Float
 * conversion, which returns Lg3Float.NaN.
 */
using System;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.XmlParsing
{
    public class XmlUtils
    {
        public static bool GetBoolFromLg3Parameter(Lg3Parameter param)
        {
            // bool.TryParse accepts only "true" or "false", ignoring case and surrounding
            // whitespace, so "1" yields false.
            bool.TryParse(param.Value, out var result);

            return result;
        }

        public static byte GetByteFromLg3Parameter(Lg3Parameter param)
        {
            byte.TryParse(param.Value, out var result);

            return result;
        }

        public static DateTime GetDateFromLg3Parameter(Lg3Parameter param)
        {
            DateTime.TryParse(param.Value, out var result);

            return result;
        }

        public static Lg3Float GetLg3FloatFromLg3Parameter(Lg3Parameter param)
        {
            // float.TryParse uses the current culture, so "1.5" can fail where the decimal
            // separator is a comma and then yields NaN.
            if (!float.TryParse(param.Value, out var result))
                return Lg3Float.NaN;

            return new Lg3Float(result);
        }

        public static uint GetUintFromLg3Parameter(Lg3Parameter param)
        {
            uint.TryParse(param.Value, out var result);

            return result;
        }

        public static ushort GetUshortFromLg3Parameter(Lg3Parameter param)
        {
            ushort.TryParse(param.Value, out var result);

            return result;
        }
    }
}
