/*
 * Measure payload made of a prefixed device serial, a channel byte and a raw buffer holding the
 * rest.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Measures
{
    public class AccessPointMeasure : AbstractBin
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; private set; }
        public BinByte DeviceChannel { get; private set; }
        public BinByteArray Buffer { get; private set; }

        public AccessPointMeasure(byte[] payload)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            DeviceChannel = new BinByte();
            // Buffer takes whatever is left after the serial and channel, so its length depends on
            // the payload length. The serial and channel fields must be created first so their
            // sizes are known here.
            Buffer = new BinByteArray(payload.Length - DeviceSerialWithPrefix.GetSize() - DeviceChannel.GetSize());
            Register(DeviceSerialWithPrefix, DeviceChannel, Buffer);
            Read(payload);
        }

        public AccessPointMeasure(string serialWithPrefix, byte channel, byte[] buffer)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            DeviceChannel = new BinByte(channel);
            Buffer = new BinByteArray(buffer);
            Register(DeviceSerialWithPrefix, DeviceChannel, Buffer);
        }
    }
}
