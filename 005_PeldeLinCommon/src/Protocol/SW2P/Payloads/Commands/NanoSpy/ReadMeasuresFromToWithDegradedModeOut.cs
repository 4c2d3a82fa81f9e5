/*
 * Requests measures between two timestamps, with a waiting-time byte first and a padding byte
 * last, all after the base-class fields. The building constructor fixes waiting time and padding
 * at zero and takes the range from two DateTime values. The parser registers the same four fields
 * in the same order, so both directions use one layout.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadMeasuresFromToWithDegradedModeOut : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinTimestamp StartTimestamp { get; set; }
        public BinTimestamp EndTimestamp { get; set; }
        public BinByte Free { get; set; }

        public ReadMeasuresFromToWithDegradedModeOut(byte[] bytes)
        {
            WaitingTime = new BinByte((byte)0);
            StartTimestamp = new BinTimestamp();
            EndTimestamp = new BinTimestamp();
            Free = new BinByte((byte)0x00);
            Register(WaitingTime, StartTimestamp, EndTimestamp, Free);
            Read(bytes);
        }

        public ReadMeasuresFromToWithDegradedModeOut(short commandId, string modem, string relay, string serial, DateTime utcStartDate, DateTime utcEndDate) :
            base(commandId, EnumNanoSpyCommand.READ_MEASURES_FROM_TO_WITH_DEGRADED_MODE_OUT, modem, relay, serial)
        {
            WaitingTime = new BinByte((byte)0);
            // The parameters are named as UTC, but no conversion happens here. A local DateTime
            // would reach BinTimestamp unchanged.
            StartTimestamp = new BinTimestamp(utcStartDate);
            EndTimestamp = new BinTimestamp(utcEndDate);
            Free = new BinByte((byte)0x00);            
            Register(WaitingTime, StartTimestamp, EndTimestamp, Free);
        }
    }
}
