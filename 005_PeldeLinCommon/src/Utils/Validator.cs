/*
 * Validates device serials, IMEI numbers, email addresses and phone numbers with regular
 * expressions and checksum rules. IsDeviceSerialValid chooses the serial format from the device
 * type's flags and id.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Interfaces;
using System;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace PeldeLin.Common.Utils
{
    public class Validator
    {
        /// <summary>
        /// Exactly six characters, each an uppercase hexadecimal digit.
        /// </summary>
        public static Regex SERIAL_NUMBER = new Regex("^[A-F0-9]{6}$");
        public static Regex SERIAL_NUMBER_NANOSPY = new Regex("^[A-Z0-9]{12}$");
        /// <summary>
        /// Two letters from A to F followed by eight decimal digits.
        /// </summary>
        public static Regex SERIAL_NUMBER_LORASPY = new Regex(@"^[A-F][A-F][0-9]{8}$");
        public static Regex SERIAL_GATEWAY_LORA = new Regex(@"^[0-9]{8}$");
        /// <summary>
        /// A string of 6 to 12 decimal digits with no spaces or signs.
        /// </summary>
        public static Regex PHONE_NUMBER = new Regex(@"^[0-9]{6,12}$");

        /// <summary>
        /// The checks run in order and the first one that matches the device type decides the
        /// result. A type that matches none of them falls back to the six-hex-digit format. A null
        /// deviceType throws NullReferenceException.
        /// </summary>
        public static bool IsDeviceSerialValid(IDeviceType deviceType, string serial)
        {
            if (serial == null)
                return false;
            if(deviceType.IsRecorder && deviceType.IsLoRaSpyDevice)
            {
                return IsLoRaSpyDeviceSerialValid(serial);
            }
            if(deviceType.IsRecorder && deviceType.IsNanoSpyDevice)
            {
                return SERIAL_NUMBER_NANOSPY.IsMatch(serial);
            }
            if (deviceType.IsCommDevice && deviceType.IsLoRaSpyDevice)
            {
                return SERIAL_GATEWAY_LORA.IsMatch(serial);
            }
            if (deviceType.IsLabguardDevice)
            {
                // Any non-null serial passes for this type. Other Labguard types need a decimal
                // value that fits in a uint.
                if (deviceType.Id == (int)EnumDeviceType.NewLabguard2020)
                {
                    return true;
                }
                else
                {
                    return uint.TryParse(serial, out _);
                }
            }
            if (deviceType.Id == (int)EnumDeviceType.NomadeNanoSpy)
            {
                return SERIAL_NUMBER_NANOSPY.IsMatch(serial);
            }

            return SERIAL_NUMBER.IsMatch(serial);
        }

        public static bool IsLoRaSpyDeviceSerialValid(string serial)
        {
            return SERIAL_NUMBER_LORASPY.IsMatch(serial);
        }

        /// <summary>
        /// Applies a Luhn checksum to the first 14 digits and compares the result with the 15th
        /// digit. Any non-digit character gives false.
        /// </summary>
        public static Boolean IsImeiValid(String imei)
        {
            Boolean imeiValid = (imei != null) && (imei.Length == 15);
            if( imeiValid)
            {
                byte checkDigit;
                UInt32 checkSum = 0;
                byte imeiDigit = 0;

                // convert string in byte array
                for(int i=0; i< 14; i++)
                {
                    // add digit on even indexes
                    if( byte.TryParse( imei[i].ToString(), out imeiDigit))
                    {
                        if( i % 2 == 0)
                        {
                            checkSum += imeiDigit;
                        }
                        else
                        {
                            // Digits at odd indexes are doubled, and the digits of the product are
                            // added. Truncating digit*0.2 gives the tens digit of 2*digit, and
                            // 2*digit%10 gives the units digit. For example, 7 doubles to 14 and
                            // adds 1 + 4 = 5.
                            checkSum += (UInt32)(imeiDigit * 0.2) + (UInt32)(imeiDigit * 2 % 10);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                // get checksum
                checkSum = (UInt32)((10- checkSum % 10) % 10);

                // The expected check digit is what brings the sum up to the next multiple of ten.
                // For example, a sum of 52 needs 8, and a sum of 50 needs 0.
                checkDigit = 0;
                if( byte.TryParse(imei[14].ToString(), out checkDigit))
                {
                    imeiValid = checkDigit == checkSum;
                }
                else
                {
                    imeiValid = false;
                }
            }

            return imeiValid;
        }

        public static Boolean IsEmailValid(String email)
        {
            try
            {
                // MailAddress throws on null, empty or badly formed input, and each of those cases
                // is reported as false.
                new MailAddress(email);
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A null number makes Regex.IsMatch throw ArgumentNullException. With prefix 33 the number
        /// must be exactly 9 digits, so a 10-digit number is rejected.
        /// </summary>
        public static Boolean IsPhoneNumberValid(String phoneNumberWithoutSpaceAndFirst0, short phonePrefix)
        {
            if (!PHONE_NUMBER.IsMatch(phoneNumberWithoutSpaceAndFirst0))
                return false;
            if (phonePrefix == 33 && phoneNumberWithoutSpaceAndFirst0.Length != 9)
                return false;

            return true;
        }
    }
}
