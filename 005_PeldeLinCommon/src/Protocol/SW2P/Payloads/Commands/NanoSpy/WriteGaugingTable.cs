/*
 * NanoSpy command that writes a gauging table for one channel: a waiting-time byte, a channel
 * number byte and a fixed 48-byte table. The encoding constructor passes the WRITE_GAUGING_TABLE
 * code, modem, relay and serial to AbstractNanoSpyCommand; the decoding constructor parses all
 * three fields.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class WriteGaugingTable : AbstractNanoSpyCommand
    {
        /*
        * Waiting time after reset (in session)
        */
        public BinByte WaitingTime { get; set; }

        /*
         * Channel number [1,2]
         */
        public BinEnumByte<EnumNanoSpyChannelNum> ChannelNum { get; set; }

        /*
         * Table [48 octets]
         */
        public BinByteArray Table { get; set; }

        #region Constructors

        public WriteGaugingTable(byte[] bytes)
        {
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>();
            Table = new BinByteArray(48);

            // Waiting time, channel and table are registered in this order in both constructors.
            Register(WaitingTime, ChannelNum, Table);
            Read(bytes);
        }

        public WriteGaugingTable(short commandId, string modem, string relay, string serial,
                                          EnumNanoSpyChannelNum channelNum, byte[] table)
            : base(commandId, EnumNanoSpyCommand.WRITE_GAUGING_TABLE, modem, relay, serial)
        {
            // The encoding constructor takes no waiting-time argument and always starts the value
            // at 0.
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>(channelNum);
            // The table length is fixed at 48, matching the BinByteArray(48) in the payload
            // constructor.
            Table = new BinByteArray(table, 48);

            Register(WaitingTime, ChannelNum, Table);
        }

        #endregion
    }
}
