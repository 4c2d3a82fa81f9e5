/*
 * Builds a downlink as a Request plus a Policy: the constructor converts the payload bytes with
 * ByteUtils.byteArrayToString, fixes the connector "lora" and port 2, and sets an expiry in
 * seconds with the acknowledgement mode "NONE".
 */
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Protocol.LoRa
{
    public class OrangeDownlink
    {
        public DownLinkRequest Request { get; set; }
        public DownlinkPolicy Policy { get; set; }

        public OrangeDownlink(byte[] payload, int timeoutSecond)
        {
            Request = new DownLinkRequest()
            {
                Connector = "lora",
                Value = new DownlinkValue()
                {
                    Data = ByteUtils.byteArrayToString(payload),
                    Port = 2
                }
            };


            // timeoutSecond is copied without checks, so a zero or negative value passes through
            // as given; for example, 60 becomes ExpirationInSeconds = 60.
            Policy = new DownlinkPolicy()
            {
                ExpirationInSeconds = timeoutSecond,
                AckMode = "NONE"

            };

        }

        public class DownlinkValue
        {
            public string Data { get; set; }
            public int Port { get; set; }
        }
        public class DownlinkPolicy
        {
            public int ExpirationInSeconds { get; set; }
            public string AckMode { get; set; }
        }
        public class DownLinkRequest
        {
            public string Connector { get; set; }
            public DownlinkValue Value { get; set; }
        }
    }

}
