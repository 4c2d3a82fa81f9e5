/*
 * Carries an unsigned 16-bit package number followed by a data block, with the top bit of the
 * number marking the last packet.
 */
using System;
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.ModemNanoSpy
{
    public class ModemNanoSpyPacketSoftLink : AbstractCommand
    {
        public BinUInt16 NbPackage { get; set; }
        public BinByteArray Value { get; set; }

        public ModemNanoSpyPacketSoftLink(Byte[] payload)
        {
            NbPackage = new BinUInt16();
            // Value takes every byte left after 2 bytes and the counter's size.
            Value = new BinByteArray(payload.Length - 2 - NbPackage.GetSize());

            Register(NbPackage, Value);
            Read(payload);
        }

        public ModemNanoSpyPacketSoftLink(short cmdId, ushort nbPackage, byte[] data, bool isLastPacket)
            : base(cmdId)
        {
            // For example, packet 5 sent as the last packet becomes 0x8005. Parsing leaves this
            // bit inside NbPackage's value.
            if (isLastPacket)
                nbPackage |= 0x8000;

            NbPackage = new BinUInt16(nbPackage);
            Value = new BinByteArray(data);

            Register(NbPackage, Value);
        }
    }
}
