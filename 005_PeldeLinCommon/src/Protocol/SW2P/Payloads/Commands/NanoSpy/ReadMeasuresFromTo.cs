/*
 * Command payload asking for measures between two timestamps. Both constructors register
 * WaitingTime, StartTimestamp, EndTimestamp and Free in that order, so the start always precedes
 * the end. The parsing constructor fills them from the byte array through Read. The building
 * constructor takes the two dates and sets WaitingTime and Free to 0.
 */
using System;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadMeasuresFromTo : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinTimestamp StartTimestamp { get; set; }
        public BinTimestamp EndTimestamp { get; set; }
        public BinByte Free { get; set; }

        public ReadMeasuresFromTo(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            StartTimestamp = new BinTimestamp();
            EndTimestamp = new BinTimestamp();
            Free = new BinByte(0);
            Register(WaitingTime, StartTimestamp, EndTimestamp, Free);
            Read(bytes);
        }

        /// <summary>
        /// The command code is written with its Common.Enums prefix because this file has no using
        /// for that namespace. Both DateTime values go to BinTimestamp unchanged; this class
        /// neither converts them to UTC nor checks that the start comes before the end.
        /// </summary>
        public ReadMeasuresFromTo(short commandId, string modem, string relay, string serial, DateTime utcStartDate, DateTime utcEndDate)
            : base(commandId, Common.Enums.EnumNanoSpyCommand.READ_MEASURES_FROM_TO, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            StartTimestamp = new BinTimestamp(utcStartDate);
            EndTimestamp = new BinTimestamp(utcEndDate);
            Free = new BinByte(0);
            Register(WaitingTime, StartTimestamp, EndTimestamp, Free);
        }

    }
}
