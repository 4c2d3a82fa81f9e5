/*
 * Acknowledges one alarm, by id, for a NanoSpy device. The body is fixed: a 16-bit alarm id, an
 * ack byte, ten spare bytes, a waiting-time byte and a final spare byte, with all fourteen fields
 * registered in the same order in both constructors. The parsing constructor creates every field
 * empty and hands the payload to Read. The building constructor takes only the alarm id and fixes
 * everything else.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class NanoSpyAckAlarmFastMonitoring : AbstractNanoSpyCommand
    {
        /// <summary>
        /// The alarm being acknowledged, and the only value a caller chooses when building.
        /// </summary>
        public BinUInt16 AlarmId { get; set; }
        /// <summary>
        /// Set to 1 in a built command, while a parsed command keeps whatever byte arrived.
        /// </summary>
        public BinByte Ack { get; set; }
        /// <summary>
        /// Free1 through Free10 are padding that is zero when built, which places the waiting-time
        /// byte after the ack and ten spare bytes.
        /// </summary>
        public BinByte Free1 { get; set; }
        public BinByte Free2 { get; set; }
        public BinByte Free3 { get; set; }
        public BinByte Free4 { get; set; }
        public BinByte Free5 { get; set; }
        public BinByte Free6 { get; set; }
        public BinByte Free7 { get; set; }
        public BinByte Free8 { get; set; }
        public BinByte Free9 { get; set; }
        public BinByte Free10 { get; set; }
        /// <summary>
        /// Zero when built, since no constructor parameter sets it.
        /// </summary>
        public BinByte WaitingTime { get; set; }
        public BinByte Free11 { get; set; }

        public NanoSpyAckAlarmFastMonitoring(byte[] bytes)
        {
            AlarmId = new BinUInt16();
            Ack = new BinByte();
            Free1 = new BinByte();
            Free2 = new BinByte();
            Free3 = new BinByte();
            Free4 = new BinByte();
            Free5 = new BinByte();
            Free6 = new BinByte();
            Free7 = new BinByte();
            Free8 = new BinByte();
            Free9 = new BinByte();
            Free10 = new BinByte();
            WaitingTime = new BinByte();
            Free11 = new BinByte();
            Register(AlarmId, Ack, Free1, Free2, Free3, Free4, Free5, Free6, Free7, Free8, Free9, Free10, WaitingTime, Free11);
            Read(bytes);
        }

        public NanoSpyAckAlarmFastMonitoring(short commandId, string modem, string relay, string serial, UInt16 alarmId) :
            base(commandId, EnumNanoSpyCommand.ACK_ALARM_FM, modem, relay, serial)
        {
            AlarmId = new BinUInt16(alarmId);
            Ack = new BinByte(1);
            Free1 = new BinByte((byte)0);
            Free2 = new BinByte((byte)0);
            Free3 = new BinByte((byte)0);
            Free4 = new BinByte((byte)0);
            Free5 = new BinByte((byte)0);
            Free6 = new BinByte((byte)0);
            Free7 = new BinByte((byte)0);
            Free8 = new BinByte((byte)0);
            Free9 = new BinByte((byte)0);
            Free10 = new BinByte((byte)0);
            WaitingTime = new BinByte((byte)0);
            Free11 = new BinByte((byte)0);
            Register(AlarmId, Ack, Free1, Free2, Free3, Free4, Free5, Free6, Free7, Free8, Free9, Free10, WaitingTime, Free11);
        }
    }
}
