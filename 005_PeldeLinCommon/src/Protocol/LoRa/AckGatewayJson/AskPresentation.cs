/*
 * Acknowledgement variant holding only its fixed code, 0xc2.
 */
namespace PeldeLin.Common.Protocol.LoRa.AckGatewayJson
{
    public class AskPresentation {
        public byte Code => 0xc2;
    }
}
