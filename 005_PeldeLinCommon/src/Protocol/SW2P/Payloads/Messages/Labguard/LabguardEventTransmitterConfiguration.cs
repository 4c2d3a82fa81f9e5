/*
 * Builds or parses a Labguard message whose only registered content is a transmitter
 * configuration.
 */
using PeldeLin.Common.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventTransmitterConfiguration : MessageLabguard
    {
        public BinLabguardTransmitterConfig BinLabguardTransmitterConfig;

        public LabguardEventTransmitterConfiguration()
            : base()
        {
            BinLabguardTransmitterConfig = new BinLabguardTransmitterConfig();

            Register(BinLabguardTransmitterConfig);
        }

        public LabguardEventTransmitterConfiguration(uint serialReceiver, uint serialTransmitter, TransmitterConfiguration binLabguardTransmitterConfig)
            : base(serialReceiver, serialTransmitter)
        {
            // The config wrapper is built from a TransmitterConfiguration value here, while the
            // payload constructor leaves it empty for Read to fill.
            BinLabguardTransmitterConfig = new BinLabguardTransmitterConfig(binLabguardTransmitterConfig);

            Register(BinLabguardTransmitterConfig);
        }

        public LabguardEventTransmitterConfiguration(byte[] payload)
            : base()
        {
            BinLabguardTransmitterConfig = new BinLabguardTransmitterConfig();
            Register(BinLabguardTransmitterConfig);
            Read(payload);
        }
    }
}
