/*
 * Serializes a 32-bit id, a 32-bit customer id, a precision byte and a 16-bit unit id, followed by
 * BinMeasureArchive entries. This is the Measures layout with wider ids and an added unit. The
 * entries carry no count, so Read takes every remaining byte after the 11-byte header as measures.
 */
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
    public class MeasuresWithUnit : IBinObject
    {
		public BinInt32 Id { get; set; }
		public BinInt32 CustomerId { get; set; }
		public BinByte Precision { get; set; }
		public BinInt16 UnitId { get; set; }

		public BinList<BinMeasureArchive> BinMeasures { get; set; }

        public MeasuresWithUnit(int id, int customerId, byte precision, short unitId, List<BinMeasureArchive> measures)
        {
			Id = new BinInt32(id);
			CustomerId = new BinInt32(customerId);
			Precision = new BinByte(precision);
			UnitId = new BinInt16(unitId);
			BinMeasures = new BinList<BinMeasureArchive>(measures);
		}

        public MeasuresWithUnit(byte[] bytes)
        {
			Id = new BinInt32();
			CustomerId = new BinInt32();
			Precision = new BinByte();
			UnitId = new BinInt16();
			Read(bytes);
		}

        public void Read(byte[] data)
        {
			int pos = 0;

			Id.FromBin(data, ref pos);
			CustomerId.FromBin(data, ref pos);
			Precision.FromBin(data, ref pos);
			UnitId.FromBin(data, ref pos);

			// The loop stops only at the end of the buffer, so any trailing bytes are read as
			// further measure entries.
			List<BinMeasureArchive> measures = new List<BinMeasureArchive>();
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
            // The buffer length is the header field sizes plus the list size, written in the same
            // order that Read consumes.
            byte[] bytes = new byte[Id.GetSize() + CustomerId.GetSize() + Precision.GetSize() + UnitId.GetSize() + BinMeasures.GetSize()];

			int pos = 0;
			Id.ToBin(bytes, ref pos);
			CustomerId.ToBin(bytes, ref pos);
			Precision.ToBin(bytes, ref pos);
			UnitId.ToBin(bytes, ref pos);
			BinMeasures.ToBin(bytes, ref pos);

			return bytes;
        }
    }
}
