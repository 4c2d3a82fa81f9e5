/*
 * Models a received message together with its nested device and protocol data, and each class
 * renders itself for logging through a reflection-based ToString. ObjeniousMessage.ToString writes
 * one "Name : value" line per public property. When it reaches Device_properties or Protocol_data,
 * their own ToString output nests under that property name, because it starts with a line break
 * and tab-indents each line. LoRaProtocolData is also the type that ObjeniousDownlink carries for
 * its port.
 */
using System;
using System.Text;

namespace PeldeLin.Common.Protocol.LoRa
{
    public class ObjeniousMessage
    {
        public string Id { get; set; }

        /// <summary>
        /// Unsigned 64-bit identifier, wide enough to hold an eight-byte device EUI as a number.
        /// </summary>
        public ulong Device_id { get; set; }

        public string Type { get; set; }

        public DateTime Timestamp { get; set; }

        public string Payload_encrypted { get; set; }
        public string Payload_cleartext { get; set; }
        public int Count { get; set; }

        public LoRaDeviceProperties Device_properties { get; set; }

        public LoRaProtocolData Protocol_data { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }

        public string Geolocation_type { get; set; }

        public int Geolocation_precision { get; set; }

        /// <summary>
        /// Nullable, so ToString prints "null" for it until a delivery time is set.
        /// </summary>
        public DateTime? Delivered_at { get; set; }

        /// <summary>
        /// These three labels are public static fields rather than properties, so GetProperties in
        /// ToString never lists them.
        /// </summary>
        public static string join = "join";
        public static string downlink = "downlink";
        public static string uplink = "uplink";

        public long Command_id { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Reflects over the public instance properties in whatever order GetProperties returns
        /// them. Value-type properties such as Lat or Count are never null, so the "null" branch is
        /// only reached for strings, the nested objects and Delivered_at.
        /// </summary>
        public override string ToString()
        {
            // Starting with an empty line makes a logged message begin on its own line, after any
            // log prefix.
            StringBuilder sb = new StringBuilder().AppendLine();
            foreach (var p in this.GetType().GetProperties())
            {
                object valProperty = (object)p.GetValue(this);
                if (valProperty != null)
                {
                    sb.Append(p.Name).Append(" : ").Append(valProperty.ToString()).AppendLine("");
                }
                else
                {
                    sb.Append(p.Name).Append(" : null").AppendLine("");
                }
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// Protocol fields shared by received messages and by ObjeniousDownlink, which only sets Port.
    /// </summary>
    public class LoRaProtocolData
    {
        public string AppNonce { get; set; }

        public string DevAddr { get; set; }
        public string DevNonce { get; set; }

        public string NetID { get; set; }

        public byte SF { get; set; }

        public short Rssi { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Same reflection dump as the outer message, but every line is tab-prefixed so that it
        /// reads as an indented block under its parent property.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder().AppendLine();
            foreach (var p in this.GetType().GetProperties())
            {
                object valProperty = (object)p.GetValue(this);
                if (valProperty != null)
                {
                    sb.Append("\t").Append(p.Name).Append(" : ").Append(valProperty.ToString()).AppendLine("");
                }
                else
                {
                    sb.Append("\t").Append(p.Name).Append(" : null").AppendLine("");
                }
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// Device identifiers, dumped with the same tab-indented format as LoRaProtocolData.
    /// </summary>
    public class LoRaDeviceProperties
    {
        public string Deveui { get; set; }


        public string Appeui { get; set; }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder().AppendLine();
            foreach (var p in this.GetType().GetProperties())
            {
                object valProperty = (object)p.GetValue(this);
                if (valProperty != null)
                {
                    sb.Append("\t").Append(p.Name).Append(" : ").Append(valProperty.ToString()).AppendLine("");
                }
                else
                {
                    sb.Append("\t").Append(p.Name).Append(" : null").AppendLine("");
                }
            }
            return sb.ToString();
        }
    }
}
