/*
 * Builds or parses the command that switches the NanoSpy stop button on or off. After the shared
 * header come a reserved byte, the button flag, a waiting-time byte and a second reserved byte.
 * Only the flag comes from the caller; the other three bytes are zero when building.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    /// <summary>
    /// Set command to allow the stop button on nanospy
    /// </summary>
    public class AllowStopButton : AbstractNanoSpyCommand
    {
        public BinByte Free { get; set; }

        public BinBoolean ButtonActive { get; set; }

        public BinByte WaitingTime { get; set; }

        public BinByte Free2 { get; set; }

        public AllowStopButton(byte[] bytes)
        {
            Free = new BinByte() { Value = 0x00 };
            ButtonActive = new BinBoolean();
            WaitingTime = new BinByte() { Value = 0x00 };
            Free2 = new BinByte() { Value = 0x00 };
            Register(Free, ButtonActive, WaitingTime, Free2);

            // Read fills the header and then these four fields from the bytes, in registration
            // order.
            Read(bytes);
        }

        public AllowStopButton(short commandId, string modem, string relay, string serial,
            bool btnActive)
            : base(commandId, EnumNanoSpyCommand.ALLOW_STOP_BUTTON_ACTION, modem, relay, serial)
        {
            Free = new BinByte() { Value = 0x00 };
            ButtonActive = new BinBoolean(btnActive);
            WaitingTime = new BinByte() { Value = 0x00 };
            Free2 = new BinByte() { Value = 0x00 };
            Register(Free, ButtonActive, WaitingTime, Free2);
        }
    }
}
