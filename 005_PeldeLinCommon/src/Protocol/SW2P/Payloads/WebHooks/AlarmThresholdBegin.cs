/*
 * Threshold-alarm start notification made of a single 32-bit alarm id, either parsed from a
 * payload or set directly.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Interfaces;
using PeldeLin.Common.Protocol.SW2P;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
	public class AlarmThresholdBegin : AbstractBin
	{
		public BinInt32 AlarmId { get; set; }

		public AlarmThresholdBegin(byte[] payload)
		{
			AlarmId = new BinInt32();

			Register(AlarmId);
			Read(payload);
		}

		public AlarmThresholdBegin(int alarmId)
		{
			AlarmId = new BinInt32(alarmId);

			Register(AlarmId);
		}
	}
}
