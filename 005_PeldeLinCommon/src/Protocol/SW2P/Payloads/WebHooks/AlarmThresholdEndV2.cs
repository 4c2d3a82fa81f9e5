/*
 * Threshold-alarm end notification holding a measuring point id, a date and a decimal value,
 * registered in that order. The value constructor takes the date and value from an
 * IMeasureDecimal, so that measure must not be null.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
	public class AlarmThresholdEndV2 : AbstractBin
	{
		public BinInt32 MeasuringPointId { get; set; }

		public BinDateTime Date { get; set; }
		public BinDecimal Value { get; set; }

		public AlarmThresholdEndV2(byte[] payload)
		{
			MeasuringPointId = new BinInt32();

			Date = new BinDateTime();
			Value = new BinDecimal();

			Register(MeasuringPointId, Date, Value);
			Read(payload);
		}

		public AlarmThresholdEndV2(int measuringPointId, IMeasureDecimal measure)
		{
			MeasuringPointId = new BinInt32(measuringPointId);

			Date = new BinDateTime(measure.Date);
			Value = new BinDecimal(measure.Value);

			Register(MeasuringPointId, Date, Value);
		}
	}
}
