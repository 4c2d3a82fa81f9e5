/*
 * Sets a relay-alarm LED colour using three fields after the base-class modem and relay values: a
 * colour byte, an unsigned 16-bit waiting time and a padding byte.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class Led : AbstractRelayAlarmCommand
    {
        public BinByte LedValue { get; set; }
        public BinUInt16 WaitingTime { get; set; }
        public BinByte Free { get; set; }

        public Led(byte[] bytes)
        {
            LedValue = new BinByte();
            WaitingTime = new BinUInt16(0);
            Free = new BinByte();
            Register(LedValue,WaitingTime,Free);
            Read(bytes);
        }

        /// <summary>
        /// Reuses the modem NanoSpy colour enum, cast to a byte. Waiting time is always zero, and
        /// no parameter can change it.
        /// </summary>
        public Led(short commandId, string modem, string relay, EnumModemNanoSpyLedColor led)
            : base(commandId, EnumRelayAlarmCommand.LED, modem, relay)
        {
            LedValue = new BinByte((byte)led);
            WaitingTime = new BinUInt16(0);
            Free = new BinByte((byte)0);
            Register(LedValue,WaitingTime,Free);
        }        
    }
}
