/*
 * Holds one LoRa message as plain settable properties: ids, type, timestamps, payload text, device
 * and protocol details, position, delivery and error. ToString turns every public instance
 * property into a "Name : value" line. The three static strings name the message kinds.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;

namespace PeldeLin.Common.Protocol.LoRa {
    public class LoRaMessage {
        
        public static string join = "join";
        public static string downlink = "downlink";
        public static string uplink = "uplink";

        public String Id { get; set; }
        public long Device_id { get; set; }
        public String Type { get; set; }
        public DateTime Timestamp { get; set; }
        public String Payload_encrypted { get; set; }
        public String Payload_cleartext { get; set; }
        public int Count { get; set; }
        public LoRaDeviceProperties Device_properties { get; set; }
        public LoRaProtocolData Protocol_data { get; set; }

        public double Lat { get; set; }
        public double Lng { get; set; }
        public String Geolocation_type { get; set; }
        public int Geolocation_precision { get; set; }

        /// <summary>
        /// Nullable, so a message with no delivery time holds null here rather than a default date.
        /// </summary>
        public DateTime? Delivered_at { get; set; }
        public long Command_id { get; set; }

        public String Error { get; set; }

        /// <summary>
        /// Reflection picks up every public property, so new properties appear without changes
        /// here. The static type strings are fields, so they are not printed. Lines follow the
        /// order reflection returns, and .NET does not guarantee that order. The text starts with
        /// an empty line.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder().AppendLine();
            PropertyInfo[] pis = GetType().GetProperties();
            object o;
            foreach (PropertyInfo pi in pis) {
                o = pi.GetValue(this, null);
                // A null value is printed as the word null instead of calling ToString on it,
                // which would throw.
                if (o != null) {
                    sb.Append(pi.Name).Append(" : ").Append(o.ToString()).AppendLine("");
                } else {
                    sb.Append(pi.Name).Append(" : null").AppendLine("");
                }
            }
            return sb.ToString();
        }
    }

}
