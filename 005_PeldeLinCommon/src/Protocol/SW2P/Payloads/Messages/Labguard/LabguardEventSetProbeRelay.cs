/*
 * Builds or parses a Labguard message made of a probe relay setting followed by a channel byte.
 * The relay part can come from an existing BinLbgSetProbeRelay or from a bool state, and every
 * constructor registers the relay before the channel.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventSetProbeRelay : MessageLabguard
    {
        public BinLbgSetProbeRelay BinLbgSetProbeRelay {get;set;}
        public BinByte Channel { get; set; }   

        public LabguardEventSetProbeRelay() : base()
        {
            BinLbgSetProbeRelay = new BinLbgSetProbeRelay();
            Channel = new BinByte();
            Register(BinLbgSetProbeRelay, Channel);
        }

        public LabguardEventSetProbeRelay(uint serialReceiver, uint serialTransmitter, byte channel, BinLbgSetProbeRelay binLbgSetProbeRelay)
            : base(serialReceiver, serialTransmitter)
        {
            // A new relay object is built from the given one rather than keeping the argument.
            BinLbgSetProbeRelay = new BinLbgSetProbeRelay(binLbgSetProbeRelay);
            Channel = new BinByte(channel);

            Register(BinLbgSetProbeRelay, Channel);
        }

        public LabguardEventSetProbeRelay(uint serialReceiver, uint serialTransmitter, byte channel, bool state)
            : base(serialReceiver, serialTransmitter)
        {                                
            // This path builds the relay setting from the state alone, and the channel is kept in
            // its own field.
            BinLbgSetProbeRelay = new BinLbgSetProbeRelay( state );
            Channel = new BinByte(channel);
        
            Register(BinLbgSetProbeRelay, Channel);
        }

        public LabguardEventSetProbeRelay(byte[] payload)
            : base()
        {
            BinLbgSetProbeRelay = new BinLbgSetProbeRelay();
            Channel = new BinByte();
            Register(BinLbgSetProbeRelay, Channel);
            // The empty fields are registered first, so Read has both of them to fill.
            Read(payload);
        }
    }
}
