/*
 * Command payload that adds a 32-bit period in seconds, a WaitingTime byte and a Free byte,
 * registered in that order by both constructors. The building constructor sends the command code
 * SET_MEASURING_AND_TRANSMISSION_PERIOD with the caller's period, unchecked, and zeroes the other
 * two bytes. The parsing constructor registers the same fields and calls Read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class SetMeasuringPeriod : AbstractNanoSpyCommand
    {
        public BinUInt32 MeasuringPeriodSec { get; set; }
        public BinByte WaitingTime { get; set; }
        public BinByte Free { get; set; }

        public SetMeasuringPeriod(byte[] bytes)
        {
            MeasuringPeriodSec = new BinUInt32();
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(MeasuringPeriodSec, WaitingTime, Free);
            Read(bytes);
        }

        public SetMeasuringPeriod(short commandId, string modem, string relay, string serial, uint measuringPeriodSec)
             : base(commandId, EnumNanoSpyCommand.SET_MEASURING_AND_TRANSMISSION_PERIOD, modem, relay, serial)
        {
            MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(MeasuringPeriodSec, WaitingTime, Free);
        }
    }
 }
