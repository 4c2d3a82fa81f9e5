/*
 * Relay alarm command carrying a buzzer state byte, a 16-bit waiting time and a spare byte after
 * the fields registered by the base classes.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.RelayAlarm
{
    public class Buzzer : AbstractRelayAlarmCommand
    {
        public BinByte State { get; set; }

        public BinUInt16 WaitingTime { get; set; }

        public BinByte Free { get; set; }

        /// <summary>
        /// Constructeur de bytes
        /// </summary>
        public Buzzer(byte[] bytes) : base()
        {
            State = new BinByte();
            // Neither constructor takes a waiting time, so both start it at 0.
            WaitingTime = new BinUInt16(0);
            Free = new BinByte();

            Register(State, WaitingTime, Free);

            // Read follows registration of the base and local fields, so the whole payload is
            // parsed in one pass.
            Read(bytes);
        }

        /// <summary>
        /// Constructeur d'objet
        /// </summary>
        public Buzzer(short commandId, string modem, string relay, EnumModemNanoSpyBuzzerState buzzState) : base(commandId, EnumRelayAlarmCommand.Buzzer, modem, relay)
        {
            State = new BinByte((byte)buzzState);
            WaitingTime = new BinUInt16(0);
            Free = new BinByte(0);

            Register(State, WaitingTime, Free);
        }
    }
}
