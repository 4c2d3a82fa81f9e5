/*
 * Builds or parses the NanoSpy LED command. After the shared header come an LED value byte and a
 * waiting-time byte, which is zero when building.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class Led : AbstractNanoSpyCommand
    {
        public BinByte LedValue { get; set; }

        public BinByte WaitingTime { get; set; }

        public Led(byte[] bytes)
        {
            LedValue = new BinByte();
            WaitingTime = new BinByte() { Value = 0x00 };

            Register(LedValue, WaitingTime);
            Read(bytes);
        }

        public Led(short commandId, string modem, string relay, string serial,
            EnumNanoSpyLedColor led)
            : base(commandId, EnumNanoSpyCommand.LED, modem, relay, serial)
        {
            // The color enum is cast straight to a byte, so the enum's numeric values are what go
            // on the wire.
            LedValue = new BinByte((byte) led);
            WaitingTime = new BinByte() { Value = 0x00 };

            Register(LedValue, WaitingTime);
        }
    }
}
