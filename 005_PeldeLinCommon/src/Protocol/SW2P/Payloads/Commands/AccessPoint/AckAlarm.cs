/*
 * Command acknowledging an alarm on one device channel: a prefixed device serial followed by a
 * channel byte, after the fields of the base command. It can be parsed from a payload or built
 * from a serial string and a channel for sending.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class AckAlarm : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinByte ChannelNumber { get; set; }

        public AckAlarm(byte[] payload)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            ChannelNumber = new BinByte();
            
            Register(DeviceSerialWithPrefix);
            Register(ChannelNumber);
            
            Read(payload);
        }
        public AckAlarm(short cmdId, string serialWithPrefixc, byte channel) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefixc);
            ChannelNumber = new BinByte(channel);
            
            Register(DeviceSerialWithPrefix);
            Register(ChannelNumber);            
        }
    }
}
