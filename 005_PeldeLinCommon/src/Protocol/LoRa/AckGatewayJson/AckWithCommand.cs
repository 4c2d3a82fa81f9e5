/*
 * Builds an acknowledgement that carries a pending command: the command's device serial becomes a
 * device EUI string and its LoRa payload bytes become a string, with fixed Code and Port.
 */
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Protocol.LoRa.AckGatewayJson
{
    public class AckWithCommand {
        public AckWithCommand(LoRaSpyGatewayCommand command) {
            DeviceEui = DeviceUtils.SerialToDeviceEui(command.DeviceSerial.Serial);
            Payload = ByteUtils.byteArrayToString(command.LoRaPayload.Bytes);
        }

        public string DeviceEui { get; set; }
        public string Payload { get; set; }
        public byte Code => 0xc1;
        public int Port => 0x02;
    }
}
