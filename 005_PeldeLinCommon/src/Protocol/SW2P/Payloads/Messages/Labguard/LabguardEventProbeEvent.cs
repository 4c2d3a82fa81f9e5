/*
 * Builds or parses a Labguard message holding a probe serial followed by a list of BinLbgEvent
 * entries. The payload constructor registers both fields before Read parses them.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventProbeEvent : MessageLabguard
    {
        public BinUInt32 SerialOfProbe { get; set; }
        public BinListWithByteSize<BinLbgEvent> Events { get; set; }

        public LabguardEventProbeEvent(uint serialReceiver, uint serialTransmitter, uint serialOfProbe, List<BinLbgEvent> _events)
            : base(serialReceiver, serialTransmitter)
        {
            SerialOfProbe = new BinUInt32(serialOfProbe);
            // The list wrapper is built from the given events.
            Events = new BinListWithByteSize<BinLbgEvent>(_events);

            Register(SerialOfProbe, Events);
        }

        public LabguardEventProbeEvent(byte[] payload)
            : base()
        {
            SerialOfProbe = new BinUInt32();
            Events = new BinListWithByteSize<BinLbgEvent>();
            Register(SerialOfProbe, Events);
            Read(payload);
        }
    }
}
