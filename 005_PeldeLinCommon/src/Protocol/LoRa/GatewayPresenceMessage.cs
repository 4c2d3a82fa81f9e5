/*
 * Property bag describing a gateway's presence: a numeric code, identifiers, model and firmware
 * strings, and a timestamp that is kept as text rather than as a DateTime.
 */
namespace PeldeLin.Common.Protocol.LoRa
{
    public class GatewayPresenceMessage
    {
        public int Code { get; set; }
        public string GatewayId { get; set; }
        public string NoderedFirmware { get; set; }
        public string GatewayModel { get; set; }
        public string GatewayFirmware { get; set; }
        public string Timestamp { get; set; }
        public string Appli_NR { get; set; }
    }

}
