/*
 * Builds a downlink from raw bytes: the constructor stores the expiry, converts the payload to a
 * string with ByteUtils.byteArrayToString, marks it unconfirmed and targets port 2 through a
 * LoRaProtocolData.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Common.Protocol.LoRa
{
    public class ObjeniousDownlink
    {
        public ObjeniousDownlink(DateTime expiration, byte[] payload)
        {
            Expiration = expiration;
            Cleartext = ByteUtils.byteArrayToString(payload);
            Confirmed = false;
            Protocol_data = new LoRaProtocolData() { Port = 2 };
        }

        public DateTime Expiration { get; set; }
        public string Cleartext { get; set; }
        public bool Confirmed { get; set; }
        public LoRaProtocolData Protocol_data { get; set; }
    }

}
