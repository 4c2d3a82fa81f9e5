/*
 * Property bag for one received frame: the gateway and device identifiers, data rate, RSSI,
 * message type, frame counter, port, payload size and raw payload bytes.
 */
namespace PeldeLin.Common.Protocol.LoRa
{
    public class GatewayMessage
    {
        public string GatewayId { get; set; }
        public string DeviceEui { get; set; }

        public byte DataRate { get; set; }

        public int Rssi { get; set; }
        public string MsgType { get; set; }
        public int FrameCnt { get; set; }
        public int PayloadSize { get; set; }
        public byte[] Payload { get; set; }
        public int Port { get; set; }
    }

}
