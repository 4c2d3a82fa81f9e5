/*
 * Defines two payload layouts. The first is four single-byte access point settings. The second is
 * a device and modem serial pair followed by a raw memory block. Each class has a parsing
 * constructor that reads a byte array and a value constructor that builds the same registered
 * fields.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.AccessPoint
{
    public class AccessPointConfiguration : AbstractBin
    {
        public BinByte IAW { get; set; }
        public BinByte EmtyingFrequency { get; set; }
        public BinByte EmptyingHour { get; set; }
        public BinByte EmptyingMinute { get; set; }

        public AccessPointConfiguration(byte[] payload)
        {
            IAW = new BinByte();
            EmtyingFrequency = new BinByte();
            EmptyingHour = new BinByte();
            EmptyingMinute = new BinByte();
            Register(IAW, EmtyingFrequency, EmptyingHour, EmptyingMinute);
            Read(payload);
        }

        public AccessPointConfiguration(byte iaw, byte freq, byte hour, byte min)
        {
            IAW = new BinByte(iaw);
            EmtyingFrequency = new BinByte(freq);
            EmptyingHour = new BinByte(hour);
            EmptyingMinute = new BinByte(min);
            Register(IAW, EmtyingFrequency, EmptyingHour, EmptyingMinute);
        }
    }

    public class Configuration : AbstractBin
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinDeviceSerialWithPrefix ModemSerialWithPrefix { get; set; }
        public BinByteArray Memory { get; set; }

        public Configuration(byte[] payload)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix();
            // Memory takes whatever bytes remain after the two serials. For example, a 40-byte
            // payload with 10-byte serial fields gives Memory 20 bytes. This relies on GetSize of
            // an unfilled serial matching the size that is read from the payload. A null payload
            // throws at payload.Length.
            Memory = new BinByteArray(payload.Length - DeviceSerialWithPrefix.GetSize() - ModemSerialWithPrefix.GetSize());

            Register(DeviceSerialWithPrefix, ModemSerialWithPrefix, Memory);

            Read(payload);
        }

        public Configuration(string serialWithPrefixc, string modemSerialWithPrefixc, byte[] memory)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefixc);
            ModemSerialWithPrefix = new BinDeviceSerialWithPrefix(modemSerialWithPrefixc);
            Memory = new BinByteArray(memory);

            // Both constructors register the same three fields in the same order: device serial,
            // modem serial, then memory.
            Register(DeviceSerialWithPrefix, ModemSerialWithPrefix, Memory);

        }
    }
}
