/*
 * NanoSpy command that writes gauging data for one channel: a waiting-time byte, a channel number
 * byte and a fixed 29-byte table. The encoding constructor passes the WRITE_GAUGING_DATA code,
 * modem, relay and serial to AbstractNanoSpyCommand; the decoding constructor parses all three
 * fields.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class WriteGaugingData : AbstractNanoSpyCommand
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
         * Table [29 octets]
         */
        public BinByteArray Table { get; set; }

        #region Constructors

        public WriteGaugingData(byte[] bytes)
        {
            // Registration order is waiting time, channel, then table, and it is the same in both
            // constructors.
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>();
            Table = new BinByteArray(29);

            Register(WaitingTime, ChannelNum, Table);
            Read(bytes);
        }

        public WriteGaugingData(short commandId, string modem, string relay, string serial,
                                          EnumNanoSpyChannelNum channelNum, byte[] table)
            : base(commandId, EnumNanoSpyCommand.WRITE_GAUGING_DATA, modem, relay, serial)
        {
            // The encoding constructor has no parameter for the waiting time and always starts it
            // at 0.
            WaitingTime = new BinByte(0);
            ChannelNum = new BinEnumByte<EnumNanoSpyChannelNum>(channelNum);
            // The table length is fixed at 29 here, matching the BinByteArray(29) in the payload
            // constructor.
            Table = new BinByteArray(table, 29);

            Register(WaitingTime, ChannelNum, Table);
        }

        #endregion
    }
}
