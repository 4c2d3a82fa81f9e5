/*
 * Transmitter request carrying a transmitter configuration, which is parsed from a payload, taken
 * ready-built, or assembled from a long parameter list. That list covers mode, alarm masks,
 * pairing settings, name, power and LED switches, spontaneous transmission settings and wakeup
 * delay. On every path the configuration is the only field registered here.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard
{
    public class SetTransmitterConfigReq : AbstractLabguardTransmitterCommand
    {
        public BinLabguardTransmitterConfig TransmitterConfig { get; set; }

        public SetTransmitterConfigReq(byte[] payload) : base()
        {
            TransmitterConfig = new BinLabguardTransmitterConfig();

            Register(TransmitterConfig);
            Read(payload);
        }

        public SetTransmitterConfigReq(short commandId, uint serialNumber, BinLabguardTransmitterConfig tConfig)
            : base(commandId, serialNumber)
        {
            // The configuration is stored by reference, so the caller's object is shared, not
            // copied.
            TransmitterConfig = tConfig;

            Register(TransmitterConfig);
        }

        public SetTransmitterConfigReq(short commandId, uint serialNumber, TransmitterMode mode, SpontaneousAlarmsFlag alarmLedHeadupEnable,
            SpontaneousAlarmsFlag alarmRelayMask, byte alarmReloadInterval, byte autoPairingThreshold, byte autoPairingTimeout,
            TransmitterMode modePrevious, string name, bool permanentLedBacklight, bool powerAlarmEnable, bool powerSwitchEnable,
            bool radioAlwaysKeepAlive, byte spontaneousAttempt, byte spontaneousNoAnswerAttempt, bool spontaneousSendEventsOnUsb,
            SpontaneousAlarmsFlag spontaneousTransmissionAlarmMask, ushort spontaneousTransmissionPeriod, bool standbyEnable, byte wakeupDelay) :
            base(commandId, serialNumber)
        {
            // Arguments are forwarded in this constructor's own order. Several of them share a
            // type (bool, byte, SpontaneousAlarmsFlag, TransmitterMode), so a swapped pair
            // compiles without error; check each position against BinLabguardTransmitterConfig's
            // parameter list when editing.
            TransmitterConfig = new BinLabguardTransmitterConfig(mode, alarmLedHeadupEnable,
                alarmRelayMask, alarmReloadInterval, autoPairingThreshold, autoPairingTimeout, modePrevious,
                name, permanentLedBacklight, powerAlarmEnable, powerSwitchEnable, radioAlwaysKeepAlive,
                spontaneousAttempt, spontaneousNoAnswerAttempt, spontaneousSendEventsOnUsb, spontaneousTransmissionAlarmMask,
                spontaneousTransmissionPeriod, standbyEnable, wakeupDelay);

            Register(TransmitterConfig);
        }
    }
}
