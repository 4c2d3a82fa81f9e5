/*
 * NanoSpy command that assigns a new serial number, with two free bytes surrounding the new serial
 * and a waiting-time byte. The encoding constructor sends the WRITE_SERIAL_NUMBER code with the
 * modem, relay and serial strings to the base, and builds the new serial from a string.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class WriteSerialNumber : AbstractNanoSpyCommand
    {
        /*
         * Free, must be null
         */
        public BinByte Free1 { get; set; }

        /*
         * new serial number
         */
        public BinNanoSpySerial NewSerial { get; set; }

        /*
         * waiting time after reset (in session)
         * */
        public BinByte WaitingTime { get; set; }

        /*
         * Free, must be null
         */
        public BinByte Free2 { get; set; }

        #region Constructors

        public WriteSerialNumber(byte[] bytes)
        {
            Free1 = new BinByte(0);
            NewSerial = new BinNanoSpySerial();
            WaitingTime = new BinByte(0);
            Free2 = new BinByte(0);

            // The order Free1, NewSerial, WaitingTime, Free2 must stay the same in both
            // constructors.
            Register(Free1, NewSerial, WaitingTime, Free2);
            Read(bytes);
        }

        public WriteSerialNumber(short commandId, string modem, string relay, string serial, string newSerial)
            : base(commandId, EnumNanoSpyCommand.WRITE_SERIAL_NUMBER, modem, relay, serial)
        {
            // Both free bytes and the waiting time are fixed at 0 on encode; only NewSerial comes
            // from the caller.
            Free1 = new BinByte(0);
            NewSerial = new BinNanoSpySerial(newSerial);
            WaitingTime = new BinByte(0);
            Free2 = new BinByte(0);

            Register(Free1, NewSerial, WaitingTime, Free2);
        }

        #endregion
    }
}
