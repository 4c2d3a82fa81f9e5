/*
 * Command addressing one probe on a device by prefixed serial and probe number, with an on/off
 * state and a 16-bit duration. Decoding registers four empty fields and reads them from the
 * payload; the two encoding constructors differ only in how the serial is supplied.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class Inhibition : AbstractCommand
    {
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }
        public BinByte ProbeNumber { get; set; }
        public BinBoolean State { get; set; }
        public BinInt16 Duration { get; set; }

        public Inhibition(byte[] payload) : base()
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            ProbeNumber = new BinByte();
            State = new BinBoolean();
            Duration = new BinInt16();

            // The registration order (serial, probe number, state, duration) is repeated in both
            // encoding constructors and must stay identical across all three.
            Register(DeviceSerialWithPrefix, ProbeNumber, State, Duration);
            Read(payload);
        }

        public Inhibition(short cmdId, string serialWithPrefix, byte probeNumber, bool state, short duration) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefix);
            ProbeNumber = new BinByte(probeNumber);
            State = new BinBoolean(state);
            // Duration is a signed short, so values above 32767 cannot be passed in.
            Duration = new BinInt16(duration);

            Register(DeviceSerialWithPrefix, ProbeNumber, State, Duration);
        }

        public Inhibition(short cmdId, byte prefix, string serialWithoutPrefix, byte probeNumber,
            bool state, short duration) : base(cmdId)
        {
            DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(prefix, serialWithoutPrefix);
            ProbeNumber = new BinByte(probeNumber);
            State = new BinBoolean(state);
            Duration = new BinInt16(duration);

            Register(DeviceSerialWithPrefix, ProbeNumber, State, Duration);
        }
    }
}
