/*
 * Abstract base that registers a receiver serial and then a transmitter serial. In C#, a base
 * constructor runs before the derived constructor body, so these two fields are registered before
 * any fields that a subclass registers.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
	public abstract class MessageLabguard : AbstractBin
    {
		public BinUInt32 ReceiverSerial { get; set; }
		public BinUInt32 TransmitterSerial { get; set; }

		public MessageLabguard()
		{
			ReceiverSerial = new BinUInt32();
			TransmitterSerial = new BinUInt32();

			Register(ReceiverSerial, TransmitterSerial);
		}

		public MessageLabguard(uint serialR, uint serialT)
		{
			ReceiverSerial = new BinUInt32(serialR);
			TransmitterSerial = new BinUInt32(serialT);

			Register(ReceiverSerial, TransmitterSerial);
		}
	}
}
