/*
 * Converts raw memory-parameter bytes to display values and converts values back to bytes, with
 * the parameter type byte selecting the encoding. GetObject decodes numbers, ASCII text, BCD date
 * fields, a frequency byte, IP addresses and enumeration labels. GetBytes encodes typed objects
 * for a few types only. GetBytesFromString encodes the text forms, so the frequency text and the
 * BCD date layout it writes match what GetObject reads. Unsupported types or sizes throw
 * MemoryParamConversionException, except in the cases noted below.
 */
using PeldeLin.Common.Exceptions;
using PeldeLin.Common.Enums;
using System;
using System.Text;

namespace PeldeLin.Common.Utils
{
    public class MemoryParamUtil
    {
        /// <summary>
        /// Returns a boxed value whose runtime type depends on the branch: a byte, an integer, a
        /// string, a DateTime or a StringBuilder. Callers therefore have to handle a plain object
        /// rather than one fixed type. The length argument picks the integer width, and it is not
        /// checked against bytes.Length.
        /// </summary>
        public static object GetObject(int paramId, byte[] bytes, byte typeByte, byte length)
        {
            object returnValue = null;

            // The cast accepts any byte value. Values outside the enum fall through to the default
            // branch and throw.
            EnumMemoryParamType type = (EnumMemoryParamType)typeByte;
            switch (type)
            {
                case EnumMemoryParamType.Bytes:
                    returnValue = ByteUtils.byteArrayToString(bytes);
                    break;

                case EnumMemoryParamType.Number:
                    switch (length)
                    {
                        case 1:
                            returnValue = bytes[0];
                            break;

                        case 2:
                            returnValue = ByteUtils.ToInt16(bytes, 0);
                            break;

                        case 4:
                            returnValue = ByteUtils.ToInt32(bytes, 0);
                            break;

                        case 8:
                            returnValue = ByteUtils.ToInt64(bytes, 0);
                            break;

                        // Unlike the Real and Enumeration branches, an unsupported length here
                        // does not throw. It yields the int 0x00FF.
                        default:
                            returnValue = 0x00FF;
                            break;
                    }
                    break;

                case EnumMemoryParamType.StringASCII:
                    returnValue = System.Text.Encoding.ASCII.GetString(bytes);
                    break;

                // Starts from the default DateTime, which equals DateTime.MinValue, so lengths
                // other than 6 or 7 also return MinValue.
                case EnumMemoryParamType.DateTime:
                    returnValue = new DateTime();
                    // Fields are stored in reverse order: the least significant field (minute)
                    // sits at index 0 and the year sits last. The byte at index 2 takes no part in
                    // building the date.
                    if (length == 6)
                    {
                        byte year = ByteUtils.BCDToDec(bytes[5]);
                        byte month = ByteUtils.BCDToDec(bytes[4]);
                        byte days = ByteUtils.BCDToDec(bytes[3]);
                        ByteUtils.BCDToDec(bytes[2]);
                        byte hh = ByteUtils.BCDToDec(bytes[1]);
                        byte mm = ByteUtils.BCDToDec(bytes[0]);

                        // Decoded values that do not form a real date, such as month 13 or day 0,
                        // make the constructor throw. The catch maps that to DateTime.MinValue
                        // instead.
                        try
                        {
                            returnValue = new DateTime(2000 + year, month, days, hh, mm, 0);
                        }
                        catch (Exception)
                        {
                            returnValue = DateTime.MinValue;
                        }
                    }
                    else if (length == 7)
                    {
                        // The 7-byte layout is the 6-byte one shifted by one place, with seconds
                        // at index 0 and the unused byte at index 3.
                        byte year = ByteUtils.BCDToDec(bytes[6]);
                        byte month = ByteUtils.BCDToDec(bytes[5]);
                        byte days = ByteUtils.BCDToDec(bytes[4]);
                        ByteUtils.BCDToDec(bytes[3]);
                        byte hh = ByteUtils.BCDToDec(bytes[2]);
                        byte mm = ByteUtils.BCDToDec(bytes[1]);
                        byte ss = ByteUtils.BCDToDec(bytes[0]);

                        try
                        {
                            returnValue = new DateTime(2000 + year, month, days, hh, mm, ss);
                        }
                        catch (Exception)
                        {
                            returnValue = DateTime.MinValue;
                        }
                    }
                    break;

                // Bit 7 selects the unit and the low 7 bits hold the count. For example, 0x85
                // gives 5 with the bit set, which produces "5 Minutes", and 0x1E gives "30
                // Secondes".
                case EnumMemoryParamType.Frequency:
                    int val = bytes[0];
                    String mode = ((val & 0x80) == 0) ? " Secondes" : " Minutes";
                    val = val & 0x7F;

                    returnValue = val.ToString() + mode;
                    break;

                case EnumMemoryParamType.Resolution:
                    returnValue = "Resolution " + bytes[0];
                    break;

                // Decoded as a whole number with the same widths as Number, but an unknown length
                // throws here.
                case EnumMemoryParamType.Real:
                    switch (length)
                    {
                        case 1:
                            returnValue = bytes[0];
                            break;

                        case 2:
                            returnValue = ByteUtils.ToInt16(bytes, 0);
                            break;

                        case 4:
                            returnValue = ByteUtils.ToInt32(bytes, 0);
                            break;

                        case 8:
                            returnValue = ByteUtils.ToInt64(bytes, 0);
                            break;

                        default:
                            throw new MemoryParamConversionException("Taille de nombre inconnue : " + length);
                    }
                    break;

                case EnumMemoryParamType.Ipaddress:
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        if (sb.Length > 0)
                            sb.Append(".");
                        sb.Append(bytes[i]);
                    }
                    returnValue = sb;
                    break;

                // The stored integer is not shown directly. It is widened to long and used to
                // build a translation key.
                case EnumMemoryParamType.Enumeration:
                    long param = 0;
                    switch (length)
                    {
                        case 1:
                            param = bytes[0];
                            break;

                        case 2:
                            param = ByteUtils.ToInt16(bytes, 0);
                            break;

                        case 4:
                            param = ByteUtils.ToInt32(bytes, 0);
                            break;

                        case 8:
                            param = ByteUtils.ToInt64(bytes, 0);
                            break;

                        default:
                            throw new MemoryParamConversionException("Taille de nombre inconnue : " + length);
                    }
                    // For example, paramId 12 with a stored value of 3 looks up "enumparam_12_3".
                    // If the lookup gives null, the fallback below turns it into "-".
                    returnValue = I18n.Get(string.Format("enumparam_{0}_{1}", paramId, param));
                    break;

                default:
                    throw new MemoryParamConversionException("Type non traité : " + type);
            }

            // A null from any branch is replaced with "-", so callers never receive null.
            if (returnValue == null)
            {
                returnValue = "-";
            }
            return returnValue;
        }

        #region Functions

        /// <summary>
        /// Unboxes obj directly, so its runtime type must match the width exactly: a byte for
        /// length 1, Int16 for 2, Int32 for 4 and Int64 for 8. Any other type throws
        /// InvalidCastException. Only Bytes, Number and StringASCII are handled.
        /// </summary>
        public static byte[] GetBytes(EnumMemoryParamType type, byte length, object obj)
        {
            // This buffer is kept only for length 1. The other branches replace it with a new
            // array.
            byte[] res = new byte[length];

            switch (type)
            {
                case EnumMemoryParamType.Bytes:
                    // The caller's array is returned as-is, whatever its length.
                    res = (byte[])obj;
                    break;

                case EnumMemoryParamType.Number:
                    switch (length)
                    {
                        case 1:
                            res[0] = (byte)obj;
                            break;

                        case 2:
                            // BitConverter produces host byte order, and Array.Reverse flips it.
                            // On a little-endian host the most significant byte comes first.
                            res = BitConverter.GetBytes((Int16)obj);
                            Array.Reverse(res);
                            break;

                        case 4:
                            res = BitConverter.GetBytes((Int32)obj);
                            Array.Reverse(res);
                            break;

                        case 8:
                            res = BitConverter.GetBytes((Int64)obj);
                            Array.Reverse(res);
                            break;

                        default:
                            throw new MemoryParamConversionException("Taille de nombre inconnue : " + length);
                    }
                    break;

                case EnumMemoryParamType.StringASCII:
                    res = ByteUtils.stringToByteArray((string)obj);
                    break;

                default:
                    throw new MemoryParamConversionException("Type non traité : " + type);
            }

            return res;
        }

        /// <summary>
        /// Parses the text form of a value, as produced by GetObject, into bytes of the given
        /// length. Real and Enumeration are written as plain integers here.
        /// </summary>
        public static byte[] GetBytesFromString(EnumMemoryParamType type, byte length, string obj)
        {
            // Branches that write into this buffer leave any bytes they do not set as zero.
            byte[] res = new byte[length];
            switch (type)
            {
                case EnumMemoryParamType.Bytes:
                    res = ByteUtils.stringToByteArray(obj);
                    break;

                case EnumMemoryParamType.Number:
                case EnumMemoryParamType.Real:
                case EnumMemoryParamType.Enumeration:
                    switch (length)
                    {
                        case 1:
                            // Convert parses decimal text, and a value outside the target range
                            // throws OverflowException.
                            res[0] = Convert.ToByte(obj);
                            break;

                        case 2:
                            res = BitConverter.GetBytes(Convert.ToInt16(obj));
                            Array.Reverse(res);
                            break;

                        case 4:
                            res = BitConverter.GetBytes(Convert.ToInt32(obj));
                            Array.Reverse(res);
                            break;

                        case 8:
                            res = BitConverter.GetBytes(Convert.ToInt64(obj));
                            Array.Reverse(res);
                            break;

                        default:
                            throw new MemoryParamConversionException("Taille de nombre inconnue : " + length);
                    }
                    break;

                case EnumMemoryParamType.StringASCII:
                    res = System.Text.Encoding.ASCII.GetBytes(obj);
                    break;

                case EnumMemoryParamType.Ipaddress:
                    string[] IP = obj.Split('.');
                    for (int i = 0; i < IP.Length; i++)
                    {
                        res[i] = Byte.Parse(IP[i]);
                    }
                    break;

                // This is the inverse of the GetObject frequency branch: "5 Minutes" becomes 5 |
                // 0x80 = 0x85. Text with neither suffix makes IndexOf return -1, and Substring
                // then throws.
                case EnumMemoryParamType.Frequency:
                    int min = obj.Contains("Minutes") ? 1 : 0;

                    if (min == 1)
                    {
                        obj = obj.Substring(0, obj.IndexOf(" Minutes"));
                    }
                    else
                    {
                        obj = obj.Substring(0, obj.IndexOf(" Secondes"));
                    }

                    int time = int.Parse(obj);
                    time = time | ((min == 1) ? 0x80 : 0x00);
                    res[0] = (byte)time;
                    break;

                case EnumMemoryParamType.DateTime:
                    // DateTime.Parse uses the current culture. Rebuilding the value from its ticks
                    // drops the parsed DateTimeKind.
                    DateTime param = new DateTime(DateTime.Parse(obj).Ticks);
                    // If the parsed value is MinValue, or the length is not 6 or 7, the buffer
                    // stays all zeros.
                    if (param != DateTime.MinValue)
                    {
                        if (length == 6)
                        {
                            res[0] = ByteUtils.DecToBCD((byte)param.Minute);
                            res[1] = ByteUtils.DecToBCD((byte)param.Hour);
                            // The slot that GetObject does not use is filled with 0x7F.
                            res[2] = 0x7F;
                            res[3] = ByteUtils.DecToBCD((byte)param.Day);
                            res[4] = ByteUtils.DecToBCD((byte)param.Month);
                            res[5] = ByteUtils.DecToBCD((byte)(param.Year - 2000));
                        }
                        else if (length == 7)
                        {
                            res[0] = ByteUtils.DecToBCD((byte)param.Second);
                            res[1] = ByteUtils.DecToBCD((byte)param.Minute);
                            res[2] = ByteUtils.DecToBCD((byte)param.Hour);
                            res[3] = 0x7F;
                            res[4] = ByteUtils.DecToBCD((byte)param.Day);
                            res[5] = ByteUtils.DecToBCD((byte)param.Month);
                            res[6] = ByteUtils.DecToBCD((byte)(param.Year - 2000));
                        }
                    }
                    break;

                default:
                    throw new MemoryParamConversionException("Type non traité : " + type);
            }

            return res;
        }

        #endregion Functions
    }
}
