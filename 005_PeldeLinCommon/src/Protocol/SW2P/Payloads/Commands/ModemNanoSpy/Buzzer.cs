/*
 * Carries a single buzzer-state byte. One constructor parses it from a received payload, and the
 * other builds it from a command id and an enum value for sending.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class Buzzer : AbstractCommand
    {
        public BinByte BinState { get; set; }
        /// <summary>
        /// The cast does not validate, so a byte with no matching enum member gives an enum value
        /// that has no name.
        /// </summary>
        public EnumModemNanoSpyBuzzerState State { get { return (EnumModemNanoSpyBuzzerState)BinState.Value; } }

        public Buzzer(Byte[] payload)
        {
            BinState = new BinByte();

            Register(BinState);
            Read(payload);
        }

        public Buzzer(short cmdId, EnumModemNanoSpyBuzzerState state)
            : base(cmdId)
        {
            BinState = new BinByte((byte)state);

            Register(BinState);
        }
    }
}
