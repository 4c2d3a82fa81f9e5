/*
 * Holds a single dry-contact state byte, either parsed from a payload or built from a command id
 * and an enum value.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class DryContact : AbstractCommand
    {
        public BinByte BinState { get; set; }
        /// <summary>
        /// Casting does not validate, so an unknown byte gives an enum value with no named member
        /// instead of an error.
        /// </summary>
        public EnumModemNanoSpyDryContactState State { get { return (EnumModemNanoSpyDryContactState)BinState.Value; } }

        public DryContact(Byte[] payload)
        {
            BinState = new BinByte();

            Register(BinState);
            Read(payload);
        }

        public DryContact(short cmdId, EnumModemNanoSpyDryContactState state)
            : base(cmdId)
        {
            BinState = new BinByte((byte)state);

            Register(BinState);
        }
    }
}
