/*
 * Carries one LED colour byte. The payload constructor parses it, and the other constructor builds
 * it by casting the colour enum to a byte.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class Led : AbstractCommand
    {
        /// <summary>
        /// Exposed only as the raw byte, with no enum-typed accessor.
        /// </summary>
        public BinByte LedValue { get; set; }

        public Led(Byte[] payload)
        {
            LedValue = new BinByte();

            Register(LedValue);
            Read(payload);
        }

        public Led(short cmdId, EnumModemNanoSpyLedColor led)
            : base(cmdId)
        {
            LedValue = new BinByte((byte)led);

            Register(LedValue);
        }
    }
}
