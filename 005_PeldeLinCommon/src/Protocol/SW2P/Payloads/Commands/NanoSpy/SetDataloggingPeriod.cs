/*
 * Command payload that adds a 32-bit period in seconds, a WaitingTime byte and a Free byte,
 * registered in that order by both constructors, and is sent with SET_DATALOGGING_PERIOD. The
 * period is taken from the caller without any range check. The parsing constructor starts the
 * period with the default BinUInt32 constructor and calls Read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class SetDataloggingPeriod : AbstractNanoSpyCommand
    {       
        public BinUInt32 DatalogginPeriodSec { get; set; }
        public BinByte WaitingTime { get; set; }
        public BinByte Free { get; set; }

        public SetDataloggingPeriod(byte[] bytes)
        {
            DatalogginPeriodSec = new BinUInt32();
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(DatalogginPeriodSec, WaitingTime, Free);
            Read(bytes);
        }

        public SetDataloggingPeriod(short commandId, string modem, string relay, string serial, uint datalogginPeriodSec)
             : base(commandId, EnumNanoSpyCommand.SET_DATALOGGING_PERIOD, modem, relay, serial)
        {
            DatalogginPeriodSec = new BinUInt32(datalogginPeriodSec);
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(DatalogginPeriodSec, WaitingTime, Free);
        }
    }
 }
