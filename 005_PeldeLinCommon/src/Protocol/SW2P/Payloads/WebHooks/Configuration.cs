/*
 * Configuration notification holding a 32-bit MonitoringUnitId followed by a one-byte
 * EnumWebHookConfigurationType. The value constructor stores its measuringPointId argument as
 * MonitoringUnitId. The two separate Register calls still fix the order as id first, then type.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.WebHooks
{
	public class Configuration : AbstractBin
	{
		public BinInt32 MonitoringUnitId { get; set; }

		public BinEnumByte<EnumWebHookConfigurationType> Type { get; set; }

		public Configuration(byte[] payload)
		{
			MonitoringUnitId = new BinInt32();

			Type = new BinEnumByte<EnumWebHookConfigurationType>();

			Register(MonitoringUnitId);
			Register(Type);

			Read(payload);
		}

		public Configuration(int measuringPointId, EnumWebHookConfigurationType type)
		{
			MonitoringUnitId = new BinInt32(measuringPointId);
			Type = new BinEnumByte<EnumWebHookConfigurationType>(type);

			Register(MonitoringUnitId);
			Register(Type);
		}
	}
}
