using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    /// <summary>
    /// Class of the 9732 command. Send a trame to the LoRaSpy Gateway
    /// </summary>
    public class LoRaSpyGatewayCommand : AbstractCommand
    {
        /// <summary>
        /// Serial Number of the LoRaSpy (ex: SWA123:01ff3122) without the prefix
        /// </summary>
        public BinLoRaDeviceSerial DeviceSerial { get; private set; }

        /// <summary>
        /// Serial Number of the Gateway (ex: 0AA132)
        /// </summary>
        public BinLoRaGatewaySerial GatewaySerial { get; private set; }

        /// <summary>
        /// The LoRa packet without start of packet (0xfa) and CRC (2 bytes)
        /// </summary>
        public BinByteArray LoRaPayload { get; set; }

        /// <summary>
        /// Field order is command id, device serial, gateway serial, then the LoRa payload.
        /// </summary>
        public LoRaSpyGatewayCommand(short cmdId, string deviceSerial, string gatewaySerial, byte[] payload) : base(cmdId)
        {
            DeviceSerial = new BinLoRaDeviceSerial(deviceSerial);
            GatewaySerial = new BinLoRaGatewaySerial(gatewaySerial);
            LoRaPayload = new BinByteArray(payload);

            Register(DeviceSerial, GatewaySerial, LoRaPayload);
        }

        /// <summary>
        /// Everything after the fixed fields is taken as LoRa payload, so data must be at least as
        /// long as those fields.
        /// </summary>
        public LoRaSpyGatewayCommand(byte[] data)
        {
            DeviceSerial = new BinLoRaDeviceSerial();
            GatewaySerial = new BinLoRaGatewaySerial();

            // The serials are registered before GetSize is called, so GetSize covers the command
            // id and both serials.
            Register(DeviceSerial, GatewaySerial);

            // The payload length is the data left over, and it must be fixed before Read runs.
            LoRaPayload = new BinByteArray(data.Length - GetSize());
            Register(LoRaPayload);

            Read(data);
        }
    }


    /// <summary>
    /// Class of the 9731 command. Send a trame to the LoRaSpy Gateway
    /// </summary>
    public class LoRaSpyCommandWithSerial : AbstractBin
    {
        /// <summary>
        /// Serial Number of the LoRaSpy (ex: SWA123:01ff3122) without the prefix
        /// </summary>
        public BinLoRaDeviceSerial DeviceSerial { get; private set; }

        /// <summary>
        /// The LoRa packet without start of packet (0xfa) and CRC (2 bytes)
        /// </summary>
        public BinByteArray LoRaPayload { get; set; }

        public LoRaSpyCommandWithSerial(string serial, byte[] payload)
        {
            DeviceSerial = new BinLoRaDeviceSerial(serial);
            LoRaPayload = new BinByteArray(payload);

            Register(DeviceSerial, LoRaPayload);
        }

        public LoRaSpyCommandWithSerial(byte[] data)
        {
            DeviceSerial = new BinLoRaDeviceSerial();

            // Only the serial's size is subtracted because this class carries no command id; the
            // payload takes everything after the serial.
            LoRaPayload = new BinByteArray(data.Length - DeviceSerial.GetSize());
            Register(DeviceSerial, LoRaPayload);

            Read(data);
        }
    }
}
