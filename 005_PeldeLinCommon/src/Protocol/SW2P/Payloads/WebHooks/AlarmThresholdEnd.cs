/*
 * Threshold-alarm end notification that holds a measuring point id followed by a date. The byte
 * constructor registers both fields and then reads them; the value constructor only registers
 * them.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Protocol.SW2P;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
	public class AlarmThresholdEnd : AbstractBin
	{
		public BinInt32 MeasuringPointId { get; set; }

		public BinDateTime Date { get; set; }

		public AlarmThresholdEnd(byte[] payload)
		{
			MeasuringPointId = new BinInt32();
			Date = new BinDateTime();

			Register(MeasuringPointId, Date);
			Read(payload);
		}

		public AlarmThresholdEnd(int measuringPointId, DateTime date)
		{
			MeasuringPointId = new BinInt32(measuringPointId);
			Date = new BinDateTime(date);

			Register(MeasuringPointId, Date);
		}
	}
}
