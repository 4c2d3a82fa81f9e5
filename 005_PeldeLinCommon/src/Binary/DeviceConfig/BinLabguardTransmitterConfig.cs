/*
 * Holds a transmitter configuration as nineteen binary field objects on top of AbstractBin, and
 * can build it five ways: parsed from a byte array, copied from another instance, filled with
 * built-in defaults, taken from a TransmitterConfiguration, or given every value explicitly. Each
 * constructor first gives every property an object, either directly or through Init. Only then
 * does it call RegisterAll, which hands all nineteen objects to Register in one fixed order. The
 * byte-array constructor alone then calls Read on its input.
 */
using PeldeLin.Binary;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLabguardTransmitterConfig : AbstractBin
    {
        /// <summary>
        /// Every property is assigned only inside this class, so adding a field means setting it in
        /// the byte-array constructor, the TransmitterConfiguration constructor and Init, and
        /// listing it in RegisterAll, or Register gets a null or never sees the field.
        /// </summary>
        public BinEnumByte<TransmitterMode> Mode { get; private set; }
        public BinEnumByte<SpontaneousAlarmsFlag> AlarmLedHeadupEnable { get; private set; }
        public BinEnumByte<SpontaneousAlarmsFlag> AlarmRelayMask { get; private set; }
        public BinByte AlarmReloadInterval { get; private set; }
        public BinByte AutoPairingThreshold { get; private set; }
        public BinByte AutoPairingTimeout { get; private set; }
        /// <summary>
        /// Shares the TransmitterMode type with Mode; the default constructor sets both to
        /// ACQUISITION.
        /// </summary>
        public BinEnumByte<TransmitterMode> ModePrevious { get; private set; }
        public BinLbgTransmitterName Name { get; private set; }
        public BinBoolean PermanentLedBacklight { get; private set; }
        public BinBoolean PowerAlarmEnable { get; private set; }
        public BinBoolean PowerSwitchEnable { get; private set; }
        public BinBoolean RadioAlwaysKeepAlive { get; private set; }
        public BinByte SpontaneousAttempt { get; private set; }
        public BinByte SpontaneousNoAnswerAttempt { get; private set; }
        public BinBoolean SpontaneousSendEventsOnUsb { get; private set; }
        public BinEnumByte<SpontaneousAlarmsFlag> SpontaneousTransmissionAlarmMask { get; private set; }
        /// <summary>
        /// This is the only 16-bit field; every other numeric setting is a single byte, so only
        /// this one can hold values above 255.
        /// </summary>
        public BinUInt16 SpontaneousTransmissionPeriod { get; private set; }
        public BinBoolean StandbyEnable { get; private set; }
        public BinByte WakeupDelay { get; private set; }

        /// <summary>
        /// Builds empty field objects with their parameterless constructors, because RegisterAll
        /// needs non-null objects; the values then come from the input through Read.
        /// </summary>
        public BinLabguardTransmitterConfig(byte[] bytes)
        {
            Mode = new BinEnumByte<TransmitterMode>();
            AlarmLedHeadupEnable = new BinEnumByte<SpontaneousAlarmsFlag>();
            AlarmRelayMask = new BinEnumByte<SpontaneousAlarmsFlag>();
            AlarmReloadInterval = new BinByte();
            AutoPairingThreshold = new BinByte();
            AutoPairingTimeout = new BinByte();
            ModePrevious = new BinEnumByte<TransmitterMode>();
            Name = new BinLbgTransmitterName();
            PermanentLedBacklight = new BinBoolean();
            PowerAlarmEnable = new BinBoolean();
            PowerSwitchEnable = new BinBoolean();
            RadioAlwaysKeepAlive = new BinBoolean();
            SpontaneousAttempt = new BinByte();
            SpontaneousNoAnswerAttempt = new BinByte();
            SpontaneousSendEventsOnUsb = new BinBoolean();
            SpontaneousTransmissionAlarmMask = new BinEnumByte<SpontaneousAlarmsFlag>();
            SpontaneousTransmissionPeriod = new BinUInt16();
            StandbyEnable = new BinBoolean();
            WakeupDelay = new BinByte();

            // Before the assignments above every property is still null, so this call must stay
            // after them.
            RegisterAll();

            // Read runs last, after registration, and this is the only constructor that consumes
            // input bytes.
            Read(bytes);
        }

        /// <summary>
        /// Reads each field's plain Value, and Name through its NameString, then rebuilds every
        /// wrapper through Init, so the new instance holds its own objects rather than the
        /// source's. A null binConfig throws on the first property access.
        /// </summary>
        public BinLabguardTransmitterConfig(BinLabguardTransmitterConfig binConfig)
        {
            Init(binConfig.Mode.Value,
                 binConfig.AlarmLedHeadupEnable.Value,
                 binConfig.AlarmRelayMask.Value,
                 binConfig.AlarmReloadInterval.Value,
                 binConfig.AutoPairingThreshold.Value,
                 binConfig.AutoPairingTimeout.Value,
                 binConfig.ModePrevious.Value,
                 binConfig.Name.NameString,
                 binConfig.PermanentLedBacklight.Value,
                 binConfig.PowerAlarmEnable.Value,
                 binConfig.PowerSwitchEnable.Value,
                 binConfig.RadioAlwaysKeepAlive.Value,
                 binConfig.SpontaneousAttempt.Value,
                 binConfig.SpontaneousNoAnswerAttempt.Value,
                 binConfig.SpontaneousSendEventsOnUsb.Value,
                 binConfig.SpontaneousTransmissionAlarmMask.Value,
                 binConfig.SpontaneousTransmissionPeriod.Value,
                 binConfig.StandbyEnable.Value,
                 binConfig.WakeupDelay.Value);

            // Init has just replaced every property, so registration must come after it.
            RegisterAll();
        }

        /// <summary>
        /// Fills every setting with fixed defaults and needs no input.
        /// </summary>
        public BinLabguardTransmitterConfig()
        {
            // Combines five alarm flags with bitwise OR; the same mask is reused for
            // AlarmLedHeadupEnable, AlarmRelayMask and SpontaneousTransmissionAlarmMask.
            SpontaneousAlarmsFlag alarms = SpontaneousAlarmsFlag.LowHigh
                     | SpontaneousAlarmsFlag.LowHighTemporised
                     | SpontaneousAlarmsFlag.MemoryFull
                     | SpontaneousAlarmsFlag.ProbeLost
                     | SpontaneousAlarmsFlag.MainSupplyLost;
            // Arguments follow Init's parameter order. Traced: 255 goes to AlarmReloadInterval, 3
            // to AutoPairingThreshold, 5 to AutoPairingTimeout and "DEFAULT" to Name. true, true,
            // true, false set PermanentLedBacklight, PowerAlarmEnable, PowerSwitchEnable and
            // RadioAlwaysKeepAlive. 2 and 3 are the two spontaneous attempt counts, 15 is
            // SpontaneousTransmissionPeriod, and the last 2 is WakeupDelay.
            Init(TransmitterMode.ACQUISITION,
                 alarms,
                 alarms,
                 255,
                 3,
                 5,
                 TransmitterMode.ACQUISITION,
                 "DEFAULT",
                 true,
                 true,
                 true,
                 false,
                 2,
                 3,
                 false,
                 alarms,
                 15,
                 false,
                 2);

            RegisterAll();
        }

        /// <summary>
        /// Maps each TransmitterConfiguration property one to one onto a new wrapper, in the same
        /// order as Init but without calling it. A change to Init has to be mirrored here.
        /// </summary>
        public BinLabguardTransmitterConfig(TransmitterConfiguration transmitterConfig)
        {
            Mode = new BinEnumByte<TransmitterMode>(transmitterConfig.Mode);
            AlarmLedHeadupEnable = new BinEnumByte<SpontaneousAlarmsFlag>(transmitterConfig.AlarmLedHeadupEnable);
            AlarmRelayMask = new BinEnumByte<SpontaneousAlarmsFlag>(transmitterConfig.AlarmRelayMask);
            AlarmReloadInterval = new BinByte(transmitterConfig.AlarmReloadInterval);
            AutoPairingThreshold = new BinByte(transmitterConfig.AutoPairingThreshold);
            AutoPairingTimeout = new BinByte(transmitterConfig.AutoPairingTimeout);
            ModePrevious = new BinEnumByte<TransmitterMode>(transmitterConfig.ModePrevious);
            Name = new BinLbgTransmitterName(transmitterConfig.Name);
            PermanentLedBacklight = new BinBoolean(transmitterConfig.PermanentLedBacklight);
            PowerAlarmEnable = new BinBoolean(transmitterConfig.PowerAlarmEnable);
            PowerSwitchEnable = new BinBoolean(transmitterConfig.PowerSwitchEnable);
            RadioAlwaysKeepAlive = new BinBoolean(transmitterConfig.RadioAlwaysKeepAlive);
            SpontaneousAttempt = new BinByte(transmitterConfig.SpontaneousAttempt);
            SpontaneousNoAnswerAttempt = new BinByte(transmitterConfig.SpontaneousNoAnswerAttempt);
            SpontaneousSendEventsOnUsb = new BinBoolean(transmitterConfig.SpontaneousSendEventsOnUsb);
            SpontaneousTransmissionAlarmMask = new BinEnumByte<SpontaneousAlarmsFlag>(transmitterConfig.SpontaneousTransmissionAlarmMask);
            SpontaneousTransmissionPeriod = new BinUInt16(transmitterConfig.SpontaneousTransmissionPeriod);
            StandbyEnable = new BinBoolean(transmitterConfig.StandbyEnable);
            WakeupDelay = new BinByte(transmitterConfig.WakeupDelay);

            RegisterAll();
        }

        /// <summary>
        /// Its parameter list matches Init exactly, so every value passes straight through; it adds
        /// no checks or conversions of its own.
        /// </summary>
        public BinLabguardTransmitterConfig(TransmitterMode mode,
                                            SpontaneousAlarmsFlag alarmLedHeadupEnable,
                                            SpontaneousAlarmsFlag alarmRelayMask,
                                            byte alarmReloadInterval,
                                            byte autoPairingThreshold,
                                            byte autoPairingTimeout,
                                            TransmitterMode modePrevious,
                                            string name,
                                            bool permanentLedBacklight,
                                            bool powerAlarmEnable,
                                            bool powerSwitchEnable,
                                            bool radioAlwaysKeepAlive,
                                            byte spontaneousAttempt,
                                            byte spontaneousNoAnswerAttempt,
                                            bool spontaneousSendEventsOnUsb,
                                            SpontaneousAlarmsFlag spontaneousTransmissionAlarmMask,
                                            ushort spontaneousTransmissionPeriod,
                                            bool standbyEnable,
                                            byte wakeupDelay)
        {
            Init(mode,
                 alarmLedHeadupEnable,
                 alarmRelayMask,
                 alarmReloadInterval,
                 autoPairingThreshold,
                 autoPairingTimeout,
                 modePrevious,
                 name,
                 permanentLedBacklight,
                 powerAlarmEnable,
                 powerSwitchEnable,
                 radioAlwaysKeepAlive,
                 spontaneousAttempt,
                 spontaneousNoAnswerAttempt,
                 spontaneousSendEventsOnUsb,
                 spontaneousTransmissionAlarmMask,
                 spontaneousTransmissionPeriod,
                 standbyEnable,
                 wakeupDelay);

            RegisterAll();
        }

        /// <summary>
        /// The array is built from whatever objects the properties hold at call time, in
        /// declaration order. Calling this before every property is assigned would pass nulls, and
        /// reassigning a property afterwards would not update the array already handed over.
        /// </summary>
        void RegisterAll()
        {
            Register(new IBinReadableWritable[] {
                Mode,
                AlarmLedHeadupEnable,
                AlarmRelayMask,
                AlarmReloadInterval,
                AutoPairingThreshold,
                AutoPairingTimeout,
                ModePrevious,
                Name,
                PermanentLedBacklight,
                PowerAlarmEnable,
                PowerSwitchEnable,
                RadioAlwaysKeepAlive,
                SpontaneousAttempt,
                SpontaneousNoAnswerAttempt,
                SpontaneousSendEventsOnUsb,
                SpontaneousTransmissionAlarmMask,
                SpontaneousTransmissionPeriod,
                StandbyEnable,
                WakeupDelay
            });
        }

        /// <summary>
        /// Creates a fresh wrapper for every property from plain values. It serves the copy,
        /// default and explicit constructors, and it does not register anything, so each caller
        /// must run RegisterAll afterwards.
        /// </summary>
        void Init(TransmitterMode mode,
                  SpontaneousAlarmsFlag alarmLedHeadupEnable,
                  SpontaneousAlarmsFlag alarmRelayMask,
                  byte alarmReloadInterval,
                  byte autoPairingThreshold,
                  byte autoPairingTimeout,
                  TransmitterMode modePrevious,
                  string name,
                  bool permanentLedBacklight,
                  bool powerAlarmEnable,
                  bool powerSwitchEnable,
                  bool radioAlwaysKeepAlive,
                  byte spontaneousAttempt,
                  byte spontaneousNoAnswerAttempt,
                  bool spontaneousSendEventsOnUsb,
                  SpontaneousAlarmsFlag spontaneousTransmissionAlarmMask,
                  ushort spontaneousTransmissionPeriod,
                  bool standbyEnable,
                  byte wakeupDelay)
        {
            Mode = new BinEnumByte<TransmitterMode>(mode);
            AlarmLedHeadupEnable = new BinEnumByte<SpontaneousAlarmsFlag>(alarmLedHeadupEnable);
            AlarmRelayMask = new BinEnumByte<SpontaneousAlarmsFlag>(alarmRelayMask);
            AlarmReloadInterval = new BinByte(alarmReloadInterval);
            AutoPairingThreshold = new BinByte(autoPairingThreshold);
            AutoPairingTimeout = new BinByte(autoPairingTimeout);
            ModePrevious = new BinEnumByte<TransmitterMode>(modePrevious);
            // The name is wrapped from a plain string; the default constructor passes "DEFAULT"
            // here.
            Name = new BinLbgTransmitterName(name);
            PermanentLedBacklight = new BinBoolean(permanentLedBacklight);
            PowerAlarmEnable = new BinBoolean(powerAlarmEnable);
            PowerSwitchEnable = new BinBoolean(powerSwitchEnable);
            RadioAlwaysKeepAlive = new BinBoolean(radioAlwaysKeepAlive);
            SpontaneousAttempt = new BinByte(spontaneousAttempt);
            SpontaneousNoAnswerAttempt = new BinByte(spontaneousNoAnswerAttempt);
            SpontaneousSendEventsOnUsb = new BinBoolean(spontaneousSendEventsOnUsb);
            SpontaneousTransmissionAlarmMask = new BinEnumByte<SpontaneousAlarmsFlag>(spontaneousTransmissionAlarmMask);
            SpontaneousTransmissionPeriod = new BinUInt16(spontaneousTransmissionPeriod);
            StandbyEnable = new BinBoolean(standbyEnable);
            WakeupDelay = new BinByte(wakeupDelay);
        }
    }
}
