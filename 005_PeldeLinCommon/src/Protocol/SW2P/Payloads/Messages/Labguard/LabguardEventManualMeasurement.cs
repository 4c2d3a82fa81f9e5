/*
 * A Labguard message pairing a channel byte with one BinLbgMeasure. It can be built empty, from
 * given values with receiver and transmitter serials, or parsed from a payload.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventManualMeasurement : MessageLabguard
    {
        public BinByte Channel { get; set; }
        public BinLbgMeasure Measure { get; set; }

        public LabguardEventManualMeasurement()
        {
            Channel = new BinByte();
            Measure = new BinLbgMeasure();
            Register(Channel, Measure);
        }

        public LabguardEventManualMeasurement(uint serialReceiver, uint serialTransmitter, byte channel, BinLbgMeasure binLbgMeasure) :
             base(serialReceiver, serialTransmitter)
        {
            Channel = new BinByte(channel);
            // The caller's BinLbgMeasure instance is registered directly rather than constructed
            // here, and a null argument is passed on to Register.
            Measure = binLbgMeasure;
            Register(Channel, Measure);
        }

        public LabguardEventManualMeasurement(byte[] payload)
        {
            Channel = new BinByte();
            Measure = new BinLbgMeasure();
            Register(Channel, Measure);

            Read(payload);
        }
    }
}
