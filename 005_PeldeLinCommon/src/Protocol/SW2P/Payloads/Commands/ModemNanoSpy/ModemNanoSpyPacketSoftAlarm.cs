/*
 * Carries one numbered chunk of data: a signed 16-bit package number followed by a byte block that
 * fills the rest of the payload.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class ModemNanoSpyPacketSoftAlarm : AbstractCommand
    {
        public BinInt16 NbPackage { get; set; }
        public BinByteArray Value { get; set; }

        public ModemNanoSpyPacketSoftAlarm(Byte[] payload)
        {
            NbPackage = new BinInt16();
            // The block length is whatever remains after 2 bytes and the counter. For example, a
            // 40-byte payload with a 2-byte counter leaves 40 - 2 - 2 = 36 bytes.
            Value = new BinByteArray(payload.Length - 2 - NbPackage.GetSize());

            Register(NbPackage, Value);
            Read(payload);
        }

        public ModemNanoSpyPacketSoftAlarm(short cmdId, short nbPackage, byte[] data)
            : base(cmdId)
        {           
            NbPackage = new BinInt16(nbPackage);
            Value = new BinByteArray(data);

            Register(NbPackage, Value);
        }
    }
}
