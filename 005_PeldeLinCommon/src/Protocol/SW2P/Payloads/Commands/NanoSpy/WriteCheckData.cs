/*
 * Command payload that adds WaitingTime, a channel number and a fixed-length Table byte array to
 * the base command fields. Both constructors register them in that order and give the table the
 * same length of 46, so parsed and built layouts match. The building constructor sends
 * WRITE_CHECK_DATA with the caller's channel and table.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class WriteCheckData : AbstractNanoSpyCommand
    {
        public BinByte WaitingTime { get; set; }
        public BinEnumByte<EnumNanoSpyChannelNum> ChannelNum { get; set; }
        public BinByteArray Table { get; set; }       

        public WriteCheckData(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>();
            Table = new BinByteArray(46); //See enum Checkdata in Chainoscope
            Register(WaitingTime, ChannelNum, Table);
            Read(bytes);
        }

        public WriteCheckData(short commandId, string modem, string relay, string serial, EnumNanoSpyChannelNum channelNum, byte[] table)
            : base(commandId, EnumNanoSpyCommand.WRITE_CHECK_DATA, modem, relay, serial)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>(channelNum);
            // The table length is set to 46 here and in the parsing constructor. Changing one
            // without the other would make the two forms disagree on the payload size.
            Table = new BinByteArray(table, 46); //See enum Checkdata in Chainoscope
            Register(WaitingTime, ChannelNum, Table);
        }
    }
 }
