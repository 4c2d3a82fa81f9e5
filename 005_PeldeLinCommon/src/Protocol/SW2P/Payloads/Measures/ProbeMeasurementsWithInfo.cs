/*
 * Holds a receiver serial, a transmitter serial, a channel, a one-byte count and a measure list,
 * in that order. There are three constructors: one from values, one that leaves every field empty,
 * and one that parses bytes. Each of them registers the fields with AbstractBin in the same order.
 * GetBytes and Read then process those fields by hand in that same order, using one advancing
 * position.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Measures
{
	public class ProbeMeasurementsWithInfo : AbstractBin
    {
		public BinUInt32 SerialReceiver { get; set; }
		public BinUInt32 SerialTransmitter { get; set; }
		public BinByte Channel { get; set; }
		public BinByte NbMeasures { get; set; }
		public BinListWithByteSize<BinLbgMeasure> Measures { get; set; }

		public ProbeMeasurementsWithInfo(uint serialReceiver, uint serialTransmitter, byte channel, byte nbMeasures, List<BinLbgMeasure> measures)
        {
			SerialReceiver = new BinUInt32(serialReceiver);
			SerialTransmitter = new BinUInt32(serialTransmitter);
			Channel = new BinByte(channel);
			NbMeasures = new BinByte(nbMeasures);
			Measures = new BinListWithByteSize<BinLbgMeasure>(measures);

			Register(SerialReceiver, SerialTransmitter, Channel, NbMeasures, Measures);
		}

		public ProbeMeasurementsWithInfo()
		{
			SerialReceiver = new BinUInt32();
			SerialTransmitter = new BinUInt32();
			Channel = new BinByte();
			NbMeasures = new BinByte();
			Measures = new BinListWithByteSize<BinLbgMeasure>();

			Register(SerialReceiver, SerialTransmitter, Channel, NbMeasures, Measures);
		}

		public ProbeMeasurementsWithInfo(byte[] data)
		{
			SerialReceiver = new BinUInt32();
			SerialTransmitter = new BinUInt32();
			Channel = new BinByte();
			NbMeasures = new BinByte();
			Measures = new BinListWithByteSize<BinLbgMeasure>();

			Register(SerialReceiver, SerialTransmitter, Channel, NbMeasures, Measures);
			// Registration comes first, and Read then parses the buffer into these fields.
			Read(data);
		}
        public byte[] GetBytes()
        {
            // The buffer length is the sum of the current field sizes, including the list's own
            // size.
            byte[] bytes = new byte[SerialReceiver.GetSize() + SerialTransmitter.GetSize() + Channel.GetSize() + NbMeasures.GetSize() + Measures.GetSize()];
			int pos = 0;
			SerialReceiver.ToBin(bytes, ref pos);
			SerialTransmitter.ToBin(bytes, ref pos);
			Channel.ToBin(bytes, ref pos);
			NbMeasures.ToBin(bytes, ref pos);
			Measures.ToBin(bytes, ref pos);

			return bytes;
        }

        public void Read(byte[] data)
        {
			int pos = 0;

			SerialReceiver.FromBin(data, ref pos);
			SerialTransmitter.FromBin(data, ref pos);
			Channel.FromBin(data, ref pos);
			NbMeasures.FromBin(data, ref pos);
			// NbMeasures is read but not used here; a fresh BinListWithByteSize is created with no
			// count and works out on its own how much of the buffer belongs to it.
			Measures = new BinListWithByteSize<BinLbgMeasure>();
			Measures.FromBin(data, ref pos);
        }
    }
}
