/*
 * Binary payload giving a device id, its communication device id and serial, and a relay id and
 * serial. The value constructor fills the fields for sending, while the byte constructor registers
 * empty fields in the same order and then reads them from the array. No command id is registered,
 * since the class derives AbstractBin directly.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    public class InfoNanoSpyConnected : AbstractBin
    {
        public BinInt32 DeviceId { get; set; }

        public BinInt32 CommDeviceId { get; set; }

        public BinDeviceSerial CommDeviceSerial { get; set; }

        public BinInt32 RelayId { get; set; }

        public BinDeviceSerial RelaySerial { get; set; }

        public InfoNanoSpyConnected(int deviceId, int commDeviceId, string commDeviceSerial, int relayId, string relaySerial)
        {
            DeviceId = new BinInt32(deviceId);
            CommDeviceId = new BinInt32(commDeviceId);
            CommDeviceSerial = new BinDeviceSerial(commDeviceSerial);
            RelayId = new BinInt32(relayId);
            RelaySerial = new BinDeviceSerial(relaySerial);

            Register(DeviceId, CommDeviceId, CommDeviceSerial, RelayId, RelaySerial);
        }

        public InfoNanoSpyConnected(byte[] data)
        {
            DeviceId = new BinInt32();
            CommDeviceId = new BinInt32();
            CommDeviceSerial = new BinDeviceSerial();
            RelayId = new BinInt32();
            RelaySerial = new BinDeviceSerial();

            Register(DeviceId, CommDeviceId, CommDeviceSerial, RelayId, RelaySerial);

            // Read comes last so that all five fields are registered before the bytes are parsed.
            Read(data);
        }
    }
}
