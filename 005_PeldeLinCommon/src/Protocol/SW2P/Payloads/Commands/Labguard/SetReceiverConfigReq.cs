/*
 * Receiver request carrying a receiver configuration, obtained in one of three ways: parsed from a
 * payload, passed in ready-built, or assembled from LED and relay alarm masks, configuration
 * flags, mode, name and a no-answer attempt count.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Binary;
using PeldeLin.Common.Binary.DeviceConfig;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class SetReceiverConfigReq : AbstractLabguardReceiverCommand
    {
        public BinLabguardReceiverConfig ReceiverConfig { get; set; }

        public SetReceiverConfigReq(byte[] payload) : base()
        {
            ReceiverConfig = new BinLabguardReceiverConfig();

            Register(ReceiverConfig);
            Read(payload);
        }

        public SetReceiverConfigReq(short commandId, uint serialNumber, BinLabguardReceiverConfig rConfig)
            : base(commandId, serialNumber)
        {
            // The given config object is stored by reference, so later changes the caller makes to
            // it show in this request.
            ReceiverConfig = rConfig;

            Register(ReceiverConfig);
        }

        public SetReceiverConfigReq(short commandId, uint serialNumber, ReceiverAlarmFlags alarmLedMask,
            ReceiverAlarmFlags alarmRelayMask, ReceiverConfigurationFlags configurationMask, ReceiverMode mode,
            string name, byte noAnswerAttempt) :
            base(commandId, serialNumber)
        {
            ReceiverConfig = new BinLabguardReceiverConfig(alarmLedMask, alarmRelayMask, configurationMask, mode, name, noAnswerAttempt);
            Register(ReceiverConfig);
        }
    }
}
