/*
 * Command payload that adds WaitingTime, a channel number and a trailing Free byte to the base
 * command fields, registered in that order by both constructors. The building constructor sends
 * READ_MEASURES for the caller's channel, with WaitingTime and Free both 0. The parsing
 * constructor registers the same three fields before Read.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadMeasures : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinEnumByte<EnumNanoSpyChannelNum> ChannelNum { get; set; }
        public BinByte Free { get; set; }

        public ReadMeasures(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>();
            Free = new BinByte(0);
            Register(WaitingTime, ChannelNum, Free);
            Read(bytes);
        }

        public ReadMeasures(short commandId, string modem, string relay, string serial, EnumNanoSpyChannelNum channelNum)
            : base(commandId, EnumNanoSpyCommand.READ_MEASURES, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>(channelNum);
            Free = new BinByte(0);
            Register(WaitingTime, ChannelNum, Free);
        }
    }
 }
