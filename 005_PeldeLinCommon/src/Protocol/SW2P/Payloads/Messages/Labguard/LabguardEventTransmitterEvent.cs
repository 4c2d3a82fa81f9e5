/*
 * Builds or parses a Labguard message that carries only a list of BinLbgEvent entries, with no
 * probe serial.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventTransmitterEvent : MessageLabguard
    {
        public BinListWithByteSize<BinLbgEvent> Event { get; set; }
      
        public LabguardEventTransmitterEvent(uint serialReceiver, uint serialTransmitter, List<BinLbgEvent> _events)
            : base(serialReceiver, serialTransmitter)
        {
            Event = new BinListWithByteSize<BinLbgEvent>(_events);

            Register(Event);
        }

        public LabguardEventTransmitterEvent(byte[] payload)
            : base()
        {
            Event = new BinListWithByteSize<BinLbgEvent>();
            Register(Event);
            Read(payload);
        }
    }
}
