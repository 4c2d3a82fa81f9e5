/*
 * Holds a Labguard receiver's settings on top of AbstractBin as six binary fields: LED and relay
 * alarm masks, a configuration mask, a mode, a label and a no-answer attempt count. Every
 * constructor first creates the six field objects and then hands them to the base class through
 * RegisterAll. The fields can come from plain values, a driver ReceiverConfiguration, another
 * instance, or empty objects. Only the byte-array constructor then calls Read to fill them from
 * data.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLabguardReceiverConfig : AbstractBin
    {
        public BinEnumByte<ReceiverAlarmFlags> AlarmLedMask { get; private set; }
        public BinEnumByte<ReceiverAlarmFlags> AlarmRelayMask { get; private set; }
        public BinEnumByte<ReceiverConfigurationFlags> Configuration { get; private set; }
        public BinEnumByte<ReceiverMode> Mode { get; private set; }
        public BinLbgLabel Name { get; private set; }
        public BinByte NoAnswerAttempt { get; private set; }

        /// <summary>
        /// Defaults are no LED or relay flags, no configuration flags, NORMAL mode, the label
        /// "DEFAULT" and 3 no-answer attempts.
        /// </summary>
        public BinLabguardReceiverConfig()
        {
            Init(ReceiverAlarmFlags.None, ReceiverAlarmFlags.None, ReceiverConfigurationFlags.None, ReceiverMode.NORMAL, "DEFAULT", 3);
            RegisterAll();
        }

        public BinLabguardReceiverConfig(ReceiverAlarmFlags alarmLedMask, ReceiverAlarmFlags alarmRelayMask,
            ReceiverConfigurationFlags configurationMask, ReceiverMode mode, string name, byte noAnswerAttempt)
        {
            Init(alarmLedMask, alarmRelayMask, configurationMask, mode, name, noAnswerAttempt);
            RegisterAll();
        }

        /// <summary>
        /// Builds each field straight from the driver object instead of going through Init,
        /// creating the same six fields that Init creates.
        /// </summary>
        public BinLabguardReceiverConfig(ReceiverConfiguration rConfig)
        {
            AlarmLedMask = new BinEnumByte<ReceiverAlarmFlags>(rConfig.AlarmLedMask);
            AlarmRelayMask = new BinEnumByte<ReceiverAlarmFlags>(rConfig.AlarmRelayMask);
            Configuration = new BinEnumByte<ReceiverConfigurationFlags>(rConfig.ConfigurationMask);
            Mode = new BinEnumByte<ReceiverMode>(rConfig.Mode);
            Name = new BinLbgLabel(rConfig.Name);
            NoAnswerAttempt = new BinByte(rConfig.NoAnswerAttempt);
            RegisterAll();
        }

        /// <summary>
        /// Rebuilds the fields from the source's plain values, so the copy owns new field objects
        /// and later changes to one instance do not reach the other.
        /// </summary>
        public BinLabguardReceiverConfig(BinLabguardReceiverConfig receiverConfig)
        {
            Init(receiverConfig.AlarmLedMask.Value, receiverConfig.AlarmRelayMask.Value, receiverConfig.Configuration.Value,
                 receiverConfig.Mode.Value, receiverConfig.Name.LabelString, receiverConfig.NoAnswerAttempt.Value);
            RegisterAll();
        }

        public BinLabguardReceiverConfig(byte[] bytes)
        {
            AlarmLedMask = new BinEnumByte<ReceiverAlarmFlags>();
            AlarmRelayMask = new BinEnumByte<ReceiverAlarmFlags>();
            Configuration = new BinEnumByte<ReceiverConfigurationFlags>();
            Mode = new BinEnumByte<ReceiverMode>();
            Name = new BinLbgLabel();
            NoAnswerAttempt = new BinByte();
            // RegisterAll runs before Read, so the empty fields are already registered when Read
            // is given the bytes.
            RegisterAll();
            Read(bytes);
        }

        private void RegisterAll()
        {
            Register(AlarmLedMask, AlarmRelayMask, Configuration, Mode, Name, NoAnswerAttempt);
        }

        /// <summary>
        /// Only creates the fields; every constructor that calls it must follow with RegisterAll,
        /// as each one here does.
        /// </summary>
        private void Init(ReceiverAlarmFlags alarmLedMask, ReceiverAlarmFlags alarmRelayMask, ReceiverConfigurationFlags configurationMask, ReceiverMode mode, string name, byte noAnswerAttempt)
        {
            AlarmLedMask = new BinEnumByte<ReceiverAlarmFlags>(alarmLedMask);
            AlarmRelayMask = new BinEnumByte<ReceiverAlarmFlags>(alarmRelayMask);
            Configuration = new BinEnumByte<ReceiverConfigurationFlags>(configurationMask);
            Mode = new BinEnumByte<ReceiverMode>(mode);
            Name = new BinLbgLabel(name);
            NoAnswerAttempt = new BinByte(noAnswerAttempt);
        }
    }
}
