/*
 * Serializes a 16-bit id, a 16-bit customer id, a precision byte and then BinMeasureArchive
 * entries. No count is written, so when reading, every byte after the header is taken as measures.
 * This means the buffer must hold exactly this message.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
    public class Measures : IBinObject
    {
		public BinInt16 Id { get; set; }
		public BinInt16 CustomerId { get; set; }
		public BinByte Precision { get; set; }

		public BinList<BinMeasureArchive> BinMeasures { get; set; }

        public Measures(short id, short customerId, byte precision, List<BinMeasureArchive> measures)
        {
			Id = new BinInt16(id);
			CustomerId = new BinInt16(customerId);
			Precision = new BinByte(precision);
			BinMeasures = new BinList<BinMeasureArchive>(measures);
		}

        public Measures(byte[] bytes)
        {
			Id = new BinInt16();
			CustomerId = new BinInt16();
			Precision = new BinByte();
			Read(bytes);
		}

        public void Read(byte[] data)
        {
			int pos = 0;

			Id.FromBin(data, ref pos);
			CustomerId.FromBin(data, ref pos);
			Precision.FromBin(data, ref pos);

			List<BinMeasureArchive> measures = new List<BinMeasureArchive>();
			// Entries are parsed until the buffer is used up; for example, a 5-byte buffer has
			// only the header and yields an empty list.
			while(pos < data.Length)
            {
				BinMeasureArchive measure = new BinMeasureArchive();
				measure.FromBin(data, ref pos);
				measures.Add(measure);
            }
			BinMeasures = new BinList<BinMeasureArchive>(measures);
		}

        public byte[] GetBytes()
        {
            // The buffer is the header size plus the size of the list, and nothing is added to
            // record how many entries there are.
            byte[] bytes = new byte[Id.GetSize() + CustomerId.GetSize() + Precision.GetSize() + BinMeasures.GetSize()];

			int pos = 0;
			Id.ToBin(bytes, ref pos);
			CustomerId.ToBin(bytes, ref pos);
			Precision.ToBin(bytes, ref pos);
			BinMeasures.ToBin(bytes, ref pos);

			return bytes;
        }
    }
}
