/*
 * Carries one channel's latest reading as four binary fields: a prefixed device serial, a channel
 * byte, a signed 16-bit value and a precision byte. One constructor parses a byte payload into
 * these fields, and the other fills them from given values.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.AccessPoint
{
    public class LastMeasure : AbstractBin
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinByte ChannelNumber { get; set; }
        public BinInt16 Measure { get; set; }
        public BinByte Precision { get; set; }

        public LastMeasure(byte[] payload)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            ChannelNumber = new BinByte();
            Measure = new BinInt16();
            Precision = new BinByte();

            // Both constructors register the same four fields in the same order. Parsing happens
            // only after that, so until Read runs the fields are fresh empty instances.
            Register(DeviceSerialWithPrefix, ChannelNumber, Measure, Precision);

            Read(payload);
        }

        public LastMeasure(string serialWithPrefixc, byte channel, short value, byte precision)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefixc);
            ChannelNumber = new BinByte(channel);
            Measure = new BinInt16(value);
            Precision = new BinByte(precision);

            Register(DeviceSerialWithPrefix, ChannelNumber, Measure, Precision);
        }
    }
}
