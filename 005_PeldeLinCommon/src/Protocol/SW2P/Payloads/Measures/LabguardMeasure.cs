/*
 * Serializes three 32-bit serials (receiver, transmitter, probe), a one-byte measure count and a
 * list of BinLbgMeasure entries, in that order. GetBytes allocates the summed size of the fields
 * and writes each one in sequence at a shared, advancing position. Read consumes the same
 * sequence.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Measures
{
    public class LabguardMeasure : IBinObject
    {
		public BinUInt32 SerialReceiver { get; set; }
		public BinUInt32 SerialTransmitter { get; set; }
		public BinUInt32 SerialOfProbe { get; set; }
		public BinByte NbMeasures { get; set; }
		public BinList<BinLbgMeasure> Measures { get; set; }

		public LabguardMeasure(uint serialReceiver, uint serialTransmitter, uint serialOfProbe, byte nbMeasures, List<BinLbgMeasure> measures)
        {
			SerialReceiver = new BinUInt32(serialReceiver);
			SerialTransmitter = new BinUInt32(serialTransmitter);
			SerialOfProbe = new BinUInt32(serialOfProbe);
			NbMeasures = new BinByte(nbMeasures);
			Measures = new BinList<BinLbgMeasure>(measures);
		}

		public LabguardMeasure(byte[] data)
		{
			SerialReceiver = new BinUInt32();
			SerialTransmitter = new BinUInt32();
			SerialOfProbe = new BinUInt32();
			NbMeasures = new BinByte();
			// This empty list is only a placeholder; Read replaces it after the count has been
			// read.
			Measures = new BinList<BinLbgMeasure>(0);
			Read(data);
		}

		public byte[] GetBytes()
        {
			// The size comes from the current field values, so a longer measure list gives a
			// larger buffer.
			byte[] bytes = new byte[SerialReceiver.GetSize() + SerialTransmitter.GetSize() + SerialOfProbe.GetSize() + NbMeasures.GetSize() + Measures.GetSize()];
			int pos = 0;
			SerialReceiver.ToBin(bytes, ref pos);
			SerialTransmitter.ToBin(bytes, ref pos);
			SerialOfProbe.ToBin(bytes, ref pos);
			NbMeasures.ToBin(bytes, ref pos);
			Measures.ToBin(bytes, ref pos);

			return bytes;
		}

		public void Read(byte[] data)
        {
			int pos = 0;

			SerialReceiver.FromBin(data, ref pos);
			SerialTransmitter.FromBin(data, ref pos);
			SerialOfProbe.FromBin(data, ref pos);
			NbMeasures.FromBin(data, ref pos);
			// The count is a single byte, so at most 255 entries are parsed, and the list is sized
			// from this value before it reads its entries.
			Measures = new BinList<BinLbgMeasure>((int)NbMeasures.Value);
			Measures.FromBin(data, ref pos);
        }	
	}
}
