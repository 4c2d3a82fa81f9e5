/*
 * Handles device versions packed into a short, with the major number in the high byte and the
 * minor number in the low byte. Callers format them as text, compare them against feature
 * thresholds, and parse them back from "major.minor" strings. For example, Version_2_2 is 0x0202
 * and formats as "2.2".
 */
using System;
using System.Text.RegularExpressions;

namespace PeldeLin.Common.Utils
{
    public static class VersionUtils
    {
        /// <summary>
        /// The major part allows 1 or 2 digits and the minor part allows 1 to 3 digits. The groups
        /// are 1 for major, 2 for the dot and 3 for minor.
        /// </summary>
        private static readonly Regex regexVersion2digits = new Regex(@"^([0-9]{1,2})(\.)([0-9]{1,3})$");

        #region constants

        public const short Version_1_2 = 0x0102;
        public const short Version_1_3 = 0x0103;

        public const short Version_2_0 = 0x0200;
        public const short Version_2_1 = 0x0201;
        public const short Version_2_2 = 0x0202;

        public const short Version_3_0 = 0x0300;
        public const short Version_3_1 = 0x0301;
        public const short Version_3_2 = 0x0302;

        public const short Version_4_0 = 0x0400;
        public const short Version_4_2 = 0x0402;

        #endregion constants

        public static String Format2digits(Int16 version)
        {
            return String.Format("{0}.{1}", (version >> 8), (version & 0xFF));
        }

        public static String Format2digits(Byte d1, Byte d2)
        {
            return String.Format("{0}.{1}", d1, d2);
        }

        public static String Format3digits(Byte d1, Byte d2, Int32 d3)
        {
            return String.Format("{0}.{1}.{2}", d1, d2, d3);
        }

        public static String Format3digits(Int16 version, Int32 revision)
        {
            return String.Format("{0}.{1}.{2}", (version >> 8), (version & 0xFF), revision);
        }

        /// <summary>
        /// Comparing packed shorts orders versions by major first, then minor, so 0x0202 and
        /// everything above it qualify.
        /// </summary>
        public static bool HasNewPasswordAlgo(Int16 version)
        {
            return version >= Version_2_2;
        }

        public static bool IsSupportingCascadeManagement(Int16 version)
        {
            return version >= Version_2_1;
        }

        public static Int16 GetShortVersion(Byte hi, Byte lo)
        {
            return ByteUtils.TwoByteToSInt16(hi, lo);
        }

        /// <summary>
        /// Returns 0 for null input, for text the regex does not match, and for a part above 255.
        /// For example, "2.300" passes the regex, but Convert.ToByte then throws, and the exception
        /// is logged.
        /// </summary>
        public static Int16 GetShortVersionFrom2DigitString(String versionShort)
        {
            try
            {
                if (versionShort != null)
                {
                    var match = regexVersion2digits.Match(versionShort);
                    if (match.Success && match.Groups.Count == 4)
                    {
                        var hi = Convert.ToByte(match.Groups[1].Value);
                        var lo = Convert.ToByte(match.Groups[3].Value);

                        return GetShortVersion(hi, lo);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            return 0;
        }
    }
}
