/*
 * Acknowledgement variant holding only its fixed code, 0xc0.
 */
namespace PeldeLin.Common.Protocol.LoRa.AckGatewayJson
{
    public class NoCommand {
        public byte Code => 0xc0;
    }
}
