/*
 * Command payload that adds a WaitingTime byte and a channel number byte to the base command
 * fields. Both constructors register the two fields in the same order. The parsing constructor
 * starts them empty and calls Read. The building constructor sends READ_CHECK_DATA with the
 * caller's channel, leaving WaitingTime at 0.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class ReadCheckData : AbstractNanoSpyCommand
    {        
        public BinByte WaitingTime { get; set; }
        public BinEnumByte<EnumNanoSpyChannelNum> ChannelNum { get; set; }

        public ReadCheckData(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>();
            Register(WaitingTime, ChannelNum);
            Read(bytes);
        }

        public ReadCheckData(short commandId, string modem, string relay, string serial, EnumNanoSpyChannelNum channelNum)
            : base(commandId,  EnumNanoSpyCommand.READ_CHECK_DATA, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>(channelNum);
            Register(WaitingTime, ChannelNum);
        }
    }
 }
