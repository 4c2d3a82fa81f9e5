/*
 * Holds a LoRa gateway presence payload: the serial, the firmware high and low bytes, and a model
 * byte, registered with AbstractBin in that order. The byte constructor parses a received frame.
 * The string constructor builds one, taking the firmware numbers from a version string with a
 * static regex. It falls back to 1.0 when the string is null, does not match, or fails to convert.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Utils;
using System;
using System.Text.RegularExpressions;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages
{
    public class LoRaSpyGatewayPresence : AbstractBin
    {
        public BinLoRaGatewaySerial Serial { get; set; }
        public BinByte FirmwareHigh { get; set; }
        public BinByte FirmwareLow { get; set; }
        public BinByte Model { get; set; }

        public LoRaSpyGatewayPresence(byte[] data)
        {
            this.Serial = new BinLoRaGatewaySerial();
            this.FirmwareHigh = new BinByte();
            this.FirmwareLow = new BinByte();
            this.Model = new BinByte();
            Register(Serial, FirmwareHigh, FirmwareLow, Model);
            Read(data);
        }

        public LoRaSpyGatewayPresence(string serial, string firmware, string model)
        {
            // Default firmware values. They stay in place if any step below fails, and the failure
            // is only logged.
            byte fwHigh = 1;
            byte fwLow = 0;
            if(firmware != null)
            {
                try
                {
                    Match match = VersionRegex.Match(firmware);
                    if (match.Success)
                    {
                        GroupCollection groups = match.Groups;
                        // A successful match always has four groups (the whole match plus three
                        // captures), so this check passes whenever the match succeeds. For
                        // example, "2.15.3" gives high 2 and low 15, and the third number is
                        // ignored.
                        if(groups.Count > 3)
                        {
                            fwHigh = Convert.ToByte(groups[1].Value);
                            fwLow = Convert.ToByte(groups[2].Value);
                        }
                    }
                }
                catch(Exception e)
                {
                    Logger.Exception(e);
                }
            }
            this.Serial = new BinLoRaGatewaySerial(serial);
            this.FirmwareHigh = new BinByte(fwHigh);
            this.FirmwareLow = new BinByte(fwLow);
            // The model argument is not used. Built payloads always carry a model byte of 0.
            this.Model = new BinByte(0);
            Register(Serial, FirmwareHigh, FirmwareLow, Model);
        }

        /// <summary>
        /// The pattern is not anchored, so the first x.y.z found anywhere in the text is used.
        /// Allowing at most two digits per part keeps each value within a byte.
        /// </summary>
        private static Regex VersionRegex = new Regex(@"([0-9]{1,2})\.([0-9]{1,2})\.([0-9]{1,2})");
    }
}
