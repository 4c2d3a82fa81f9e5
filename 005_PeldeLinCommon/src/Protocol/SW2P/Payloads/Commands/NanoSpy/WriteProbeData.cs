/*
 * Builds or parses the command that registers a probe on a NanoSpy. After the shared header come a
 * waiting-time byte, a mode byte, the probe's serial, a probe-type byte, a probe-config byte and
 * two reserved bytes. The building constructor takes the mode, probe serial and probe type from
 * the caller and zeroes the rest.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    /// <summary>
    /// Command used to register a probe on a nanospy via SW2P protocol (similar to the SW1P protocol)
    /// </summary>
    public class WriteProbeData : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }

        public BinByte Mode { get; set; }

        /// <summary>
        /// Uses the same serial type as the NanoSpy serial in the header.
        /// </summary>
        public BinNanoSpySerial ProbeSerial { get; set; }

        public BinByte ProbeType { get; set; }

        public BinByte ProbeConfig { get; set; }

        public BinByte Free1 { get; set; }

        public BinByte Free2 { get; set; }

        public WriteProbeData(byte[] bytes)
        {
            // These values are only starting values; Read then fills every registered field from
            // the bytes.
            WaitingTime = new BinByte() { Value = 0x00 };
            Mode = new BinByte();
            ProbeSerial = new BinNanoSpySerial();
            ProbeType = new BinByte();
            ProbeConfig = new BinByte();
            Free1 = new BinByte();
            Free2 = new BinByte();

            // The registration order is the wire order and matches the Register call in the
            // building constructor.
            Register(WaitingTime,
                Mode,
                ProbeSerial,
                ProbeType,
                ProbeConfig,
                Free1,
                Free2);
            Read(bytes);
        }

        public WriteProbeData(short commandId, 
            string modem,
            string relay,
            string serial,
            byte mode,
            string probeSerial,
            byte probeType) 
            : base(commandId, EnumNanoSpyCommand.WRITE_PROBE_DATA, modem, relay, serial)
        {
            WaitingTime = new BinByte() { Value = 0x00 };
            Mode = new BinByte(mode);
            ProbeSerial = new BinNanoSpySerial(probeSerial);
            ProbeType = new BinByte(probeType);
            // The probe config and both reserved bytes are always sent as zero from this
            // constructor.
            ProbeConfig = new BinByte() { Value = 0x00 };
            Free1 = new BinByte() { Value = 0x00 };
            Free2 = new BinByte() { Value = 0x00 };

            Register(WaitingTime,
                Mode,
                ProbeSerial,
                ProbeType,
                ProbeConfig,
                Free1,
                Free2);
        }
    }
}
