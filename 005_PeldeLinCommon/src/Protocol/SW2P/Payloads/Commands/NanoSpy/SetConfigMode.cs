/*
 * Command payload that adds a mode byte, a WaitingTime byte and a Free byte to the base command
 * fields. Unlike most payloads here, the mode is registered ahead of WaitingTime, in both
 * constructors. The building constructor sends NANOSPY_SET_CONFIG_MODE with the caller's mode and
 * zeroes the other two bytes.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class SetConfigMode : AbstractNanoSpyCommand
    {

        /// <summary>
        /// Byte-backed mode values carried by ModeSonde. Because the enum is byte-based, any byte
        /// can be cast to it, not only the two named values.
        /// </summary>
        [NotI18n]
        public enum EnumMode : byte
        {
            STANDARD = 0,
            NOMADE = 1
        }

        public BinEnumByte<EnumMode> ModeSonde { get; set; }
        public BinByte WaitingTime { get; set; }
        public BinByte Free { get; set; }

        public SetConfigMode(byte[] bytes)
        {
            ModeSonde = new BinEnumByte<EnumMode>();
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(ModeSonde, WaitingTime, Free);
            Read(bytes);
        }

        public SetConfigMode(short commandId, string modem, string relay, string serial, EnumMode mode)
             : base(commandId, EnumNanoSpyCommand.NANOSPY_SET_CONFIG_MODE, modem, relay, serial)
        {

            ModeSonde = new BinEnumByte<EnumMode>(mode);
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(ModeSonde, WaitingTime, Free);
        }
    }
}
