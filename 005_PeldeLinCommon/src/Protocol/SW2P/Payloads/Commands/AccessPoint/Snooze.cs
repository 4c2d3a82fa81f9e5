/*
 * Command carrying a prefixed device serial and a signed 16-bit duration. One constructor parses a
 * payload into the two registered fields; the others build them from a prefixed serial string or
 * from a prefix byte plus a bare serial.
 */
using System;

using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class Snooze : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinInt16 Duration { get; set; }

        public Snooze(byte[] payload) : base()
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            Duration = new BinInt16();

            // The serial is registered ahead of the duration in all three constructors.
            Register(DeviceSerialWithPrefix, Duration);
            Read(payload);
        }

        public Snooze(short cmdId, String serialWithPrefix, short duration) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            Duration = new BinInt16(duration);

            Register(DeviceSerialWithPrefix, Duration);
        }

        public Snooze(short cmdId, byte prefix, String serialWithoutPrefix, short duration) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(prefix, serialWithoutPrefix);
            Duration = new BinInt16(duration);

            Register(DeviceSerialWithPrefix, Duration);
        }
    }
}
