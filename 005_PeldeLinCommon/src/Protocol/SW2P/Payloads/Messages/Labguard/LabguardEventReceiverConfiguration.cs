/*
 * Builds or parses a Labguard message whose only registered content is a receiver configuration.
 * The payload constructor registers it before Read fills it.
 */
using PeldeLin.Common.Binary;
using PeldeLin.Common.Binary.DeviceConfig;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventReceiverConfiguration : MessageLabguard
    {
        public BinLabguardReceiverConfig BinLabguardReceiverConfig;

        public LabguardEventReceiverConfiguration()
            : base()
        {
            BinLabguardReceiverConfig = new BinLabguardReceiverConfig();

            Register(BinLabguardReceiverConfig);
        }

        public LabguardEventReceiverConfiguration(uint serialReceiver, uint serialTransmitter, BinLabguardReceiverConfig binLabguardReceiverConfig)
            : base(serialReceiver, serialTransmitter)
        {
            // A new BinLabguardReceiverConfig is built from the given one instead of storing the
            // argument, so later changes to the argument are not tied to this message.
            BinLabguardReceiverConfig = new BinLabguardReceiverConfig(binLabguardReceiverConfig);

            Register(BinLabguardReceiverConfig);
        }

        public LabguardEventReceiverConfiguration(byte[] payload)
            : base()
        {
            BinLabguardReceiverConfig = new BinLabguardReceiverConfig();
            Register(BinLabguardReceiverConfig);
            Read(payload);
        }
    }
}
