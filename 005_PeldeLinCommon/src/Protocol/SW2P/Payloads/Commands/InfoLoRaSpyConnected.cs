/*
 * Binary payload of four fields, built either from values to send or by reading a received byte
 * array. It derives AbstractBin directly, so no command id is registered before DeviceId.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands
{
    public class InfoLoRaSpyConnected : AbstractBin
    {
        public BinInt32 DeviceId { get; set; }

        public BinInt32 CommDeviceId { get; set; }

        public BinInt16 CommDeviceType { get; set; }

        public BinInt32 NotUsed { get; set; }

        public InfoLoRaSpyConnected(int deviceId, int commDeviceId, short commDeviceType, int cmdId)
        {
            DeviceId = new BinInt32(deviceId);
            CommDeviceId = new BinInt32(commDeviceId);
            CommDeviceType = new BinInt16(commDeviceType);
            // The cmdId argument is stored in the NotUsed field, and no other field carries it.
            NotUsed = new BinInt32(cmdId);

            Register(DeviceId, CommDeviceId, CommDeviceType, NotUsed);
        }

        public InfoLoRaSpyConnected(byte[] data)
        {
            DeviceId = new BinInt32();
            CommDeviceId = new BinInt32();
            CommDeviceType = new BinInt16();
            NotUsed = new BinInt32();

            Register(DeviceId, CommDeviceId, CommDeviceType, NotUsed);

            Read(data);
        }
    }
}
