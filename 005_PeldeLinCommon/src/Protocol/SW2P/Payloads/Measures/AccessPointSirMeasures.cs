/*
 * Serializes a receiver serial, a channel byte, a 16-bit measure count and a list of
 * AccessPointSirMeasure entries, in that order. GetBytes sums the size of each field to allocate
 * the buffer, then writes the fields in sequence while advancing a shared position. Read consumes
 * the same fields in the same order.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Measures
{
    public class AccessPointSirMeasures : IBinObject
    {
		public BinDeviceSerialWithPrefix SerialReceiver { get; set; }
		public BinByte Channel { get; set; }
        public BinInt16 NbMeasures { get; set; }
        public BinList<AccessPointSirMeasure> Measures { get; set; }

		public AccessPointSirMeasures(string serialReceiver, byte channel, short nbMeasures, List<AccessPointSirMeasure> measures)
        {
			SerialReceiver = new BinDeviceSerialWithPrefix(serialReceiver);
			Channel = new BinByte(channel);
            NbMeasures = new BinInt16(nbMeasures);
            Measures = new BinList<AccessPointSirMeasure>(measures);
		}

		public AccessPointSirMeasures(byte[] data)
		{
			SerialReceiver = new BinDeviceSerialWithPrefix();
			Channel = new BinByte();
            NbMeasures = new BinInt16();
            // This placeholder list is replaced inside Read once the count is known.
            Measures = new BinList<AccessPointSirMeasure>(0);
			Read(data);
		}

		public byte[] GetBytes()
        {
			// The buffer size depends on the list's current contents, so it has to be computed
			// from the live fields each time GetBytes is called.
			byte[] bytes = new byte[SerialReceiver.GetSize() + Channel.GetSize() + NbMeasures.GetSize() + Measures.GetSize() ];
			int pos = 0;
			SerialReceiver.ToBin(bytes, ref pos);
			Channel.ToBin(bytes, ref pos);
			NbMeasures.ToBin(bytes, ref pos);
			Measures.ToBin(bytes, ref pos);

			return bytes;
		}

		public void Read(byte[] data)
        {
			int pos = 0;

			SerialReceiver.FromBin(data, ref pos);
			Channel.FromBin(data, ref pos);
			NbMeasures.FromBin(data, ref pos);
            // The list is sized from the count that was just read, so the number of entries parsed
            // comes from NbMeasures and not from the remaining buffer length. This is why the
            // count passed to the first constructor matters to a reader.
            Measures = new BinList<AccessPointSirMeasure>((int)NbMeasures.Value);
            Measures.FromBin(data, ref pos);
        }
	}
}
