/*
 * Builds or parses a Labguard message that carries a probe serial and a probe configuration. The
 * serial is registered before the configuration, against the order in which the properties are
 * declared. The data constructor passes the receiver and transmitter serials to the
 * MessageLabguard base, while the other constructors call the base without them.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Binary.DeviceConfig;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class LabguardEventProbeConfig : MessageLabguard
    {
        public BinLabguardProbeConfig BinLabgardProbeConfig { get; set; }
        public BinUInt32 SerialProbe { get; set; }
       
        public LabguardEventProbeConfig()
            : base()
        {
            BinLabgardProbeConfig = new BinLabguardProbeConfig();
            SerialProbe = new BinUInt32();

            // All three constructors register SerialProbe first, so the same field order is used
            // to build and to parse.
            Register(SerialProbe, BinLabgardProbeConfig);
        }

        public LabguardEventProbeConfig(uint serialReceiver, uint serialTransmitter, uint serialProbe, ProbeConfiguration LabgardProbeConfig)
            : base(serialReceiver, serialTransmitter)
        {
            BinLabgardProbeConfig = new BinLabguardProbeConfig(LabgardProbeConfig);
            SerialProbe = new BinUInt32(serialProbe);
          
            Register(SerialProbe, BinLabgardProbeConfig);
        }

        public LabguardEventProbeConfig(byte[] payload)
            : base()
        {
            BinLabgardProbeConfig = new BinLabguardProbeConfig();
            SerialProbe = new BinUInt32();

            Register(SerialProbe, BinLabgardProbeConfig);
            Read(payload);
        }
    }
}
