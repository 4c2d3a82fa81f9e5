/*
 * Holds a fixed binary layout of a device configuration and reads or builds it through the
 * Register and Read members inherited from AbstractBin. The fields are two periods, two high/low
 * threshold pairs with one shared pair of delay minutes, a measure count, rights, alarm mode, a
 * button flag and an offline delay. Parsing bytes creates empty wrappers, registers them and reads
 * into them. Building from values, or from the defaults, goes through Init, which creates filled
 * wrappers and registers them in the same order. UpdateFromMeasuringPointConfig later overwrites
 * part of the fields for one channel.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Binary.DeviceConfig
{

    public class BinNanoSpyConfig : AbstractBin
    {
        /// <summary>
        /// The expected size adds up as 4+4 for the periods, 2×4 for the thresholds, 1+1 for the
        /// delay minutes, 2 for the measure count, 1+1+1 for rights, alarm mode and button, and 2
        /// for the offline delay, giving 25, if each enum and boolean wrapper takes one byte.
        /// </summary>
        private const int LENGTH = 25;
        public BinUInt32 MeasuringPeriodSec { get; private set; }
        public BinUInt32 DataloggingPeriodSec { get; private set; }
        public BinInt16 ThresholdHighV1 { get; private set; }
        public BinInt16 ThresholdLowV1 { get; private set; }
        public BinInt16 ThresholdHighV2 { get; private set; }
        public BinInt16 ThresholdLowV2 { get; private set; }
        public BinByte ThresholdHighTempoMinutes { get; private set; }
        public BinByte ThresholdLowTempoMinutes { get; private set; }
        public BinUInt16 MemoryNbMeasures { get; private set; }
        public BinEnumByte<EnumNanoSpyRights> Rights { get; private set; }
        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; private set; }
        public BinBoolean ButtonAvailable { get; private set; }
        public BinUInt16 OfflineModeTempoSec { get; private set; }

        /// <summary>
        /// Null input throws at bytes.Length. The wrappers are created and registered before Read
        /// is called on them.
        /// </summary>
        public BinNanoSpyConfig(byte[] bytes)
        {

            this.MeasuringPeriodSec = new BinUInt32();
            this.DataloggingPeriodSec = new BinUInt32();
            this.ThresholdHighV1 = new BinInt16();
            this.ThresholdLowV1 = new BinInt16();
            this.ThresholdHighV2 = new BinInt16();
            this.ThresholdLowV2 = new BinInt16();
            this.ThresholdHighTempoMinutes = new BinByte();
            this.ThresholdLowTempoMinutes = new BinByte();
            this.MemoryNbMeasures = new BinUInt16();
            this.Rights = new BinEnumByte<EnumNanoSpyRights>();
            this.AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            this.ButtonAvailable = new BinBoolean();
            this.OfflineModeTempoSec = new BinUInt16();

            // This list must keep the same order as the one in Init, or parsed and built
            // configurations would list their fields differently.
            Register(new IBinReadableWritable[] { this.MeasuringPeriodSec,
                                                this.DataloggingPeriodSec,
                                                this.ThresholdHighV1,
                                                this.ThresholdLowV1,
                                                this.ThresholdHighV2,
                                                this.ThresholdLowV2,
                                                this.ThresholdHighTempoMinutes,
                                                this.ThresholdLowTempoMinutes,
                                                this.MemoryNbMeasures,
                                                this.Rights,
                                                this.AlarmMode,
                                                this.ButtonAvailable,
                                                this.OfflineModeTempoSec});
            // Input shorter than LENGTH is copied into a zero-filled 25-byte buffer, so missing
            // trailing fields read as zero. For example, 23 input bytes leave the offline delay at
            // 0. Values read here skip the 180-second floor that Init applies.
            if (bytes.Length < LENGTH)
            {
                byte[] toRead = new byte[LENGTH];
                System.Array.Copy(bytes, toRead, bytes.Length);
                this.Read(toRead);
            }
            else
            {

                this.Read(bytes);
            }
        }

        public BinNanoSpyConfig(uint measuringPeriodSec, uint dataloggingPeriodSec, short thresholdHighV1, short thresholdLowV1, short thresholdHighV2, short thresholdLowV2, byte thresholdHighTempoMinutes, byte thresholdLowTempoMinutes, ushort memoryNbMeasures, EnumNanoSpyRights rights, EnumNanoSpyAlarmMode alarmMode, bool buttonAvailable, ushort offlineModeTempoSec)
        {
            this.Init(measuringPeriodSec, dataloggingPeriodSec, thresholdHighV1, thresholdLowV1, thresholdHighV2, thresholdLowV2, thresholdHighTempoMinutes, thresholdLowTempoMinutes, memoryNbMeasures, rights, alarmMode, buttonAvailable, offlineModeTempoSec);

        }

        public BinNanoSpyConfig()
        {

            // The defaults are a 60 s measuring period, a 900 s datalogging period, thresholds of
            // 30000/-20000 and 10000/0, 15-minute delays and 10000 measures. The 7200 s offline
            // delay is above the 180 floor and is kept as is.
            this.Init(60, 900, 30000, -20000, 10000, 0, 15, 15, 10000, EnumNanoSpyRights.Private, EnumNanoSpyAlarmMode.NoAlarmManagement, false, 7200);

        }

        /// <summary>
        /// Builds each wrapper already holding its value, then registers the wrappers in the same
        /// order as the byte constructor.
        /// </summary>
        private void Init(uint measuringPeriodSec, 
                        uint dataloggingPeriodSec, 
                        short thresholdHighV1,
                        short thresholdLowV1, 
                        short thresholdHighV2, 
                        short thresholdLowV2, 
                        byte thresholdHighTempoMinutes,
                        byte thresholdLowTempoMinutes, 
                        ushort memoryNbMeasures, 
                        EnumNanoSpyRights rights,
                        EnumNanoSpyAlarmMode alarmMode,
                        bool buttonAvailable, ushort offlineModeTempoSec)
        {

            this.MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            this.DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            this.ThresholdHighV1 = new BinInt16(thresholdHighV1);
            this.ThresholdLowV1 = new BinInt16(thresholdLowV1);
            this.ThresholdHighV2 = new BinInt16(thresholdHighV2);
            this.ThresholdLowV2 = new BinInt16(thresholdLowV2);
            this.ThresholdHighTempoMinutes = new BinByte(thresholdHighTempoMinutes);
            this.ThresholdLowTempoMinutes = new BinByte(thresholdLowTempoMinutes);
            this.MemoryNbMeasures = new BinUInt16(memoryNbMeasures);

            this.Rights = new BinEnumByte<EnumNanoSpyRights>(rights);
            this.AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            this.ButtonAvailable = new BinBoolean(buttonAvailable);
            // This sets a floor of 180 seconds: 60 is stored as 180, while 7200 passes unchanged.
            if (offlineModeTempoSec < 180) offlineModeTempoSec = 180;
            this.OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            Register(new IBinReadableWritable[] { this.MeasuringPeriodSec,
                                                this.DataloggingPeriodSec,
                                                this.ThresholdHighV1,
                                                this.ThresholdLowV1,
                                                this.ThresholdHighV2,
                                                this.ThresholdLowV2,
                                                this.ThresholdHighTempoMinutes,
                                                this.ThresholdLowTempoMinutes,
                                                this.MemoryNbMeasures,
                                                this.Rights,
                                                this.AlarmMode,
                                                this.ButtonAvailable,
                                                this.OfflineModeTempoSec});

            
        }

        /// <summary>
        /// Assigns the measuring-point configuration's wrapper objects to these properties. Rights
        /// and MemoryNbMeasures keep their current values, and the offline delay is taken without
        /// the 180-second floor.
        /// </summary>
        public void UpdateFromMeasuringPointConfig(BinMeasuringPointNanoSpyConfig binMeasuringPointConfig,
                                                    byte channel)
        {
                this.MeasuringPeriodSec = binMeasuringPointConfig.MeasuringPeriodSec;
                this.DataloggingPeriodSec = binMeasuringPointConfig.DataloggingPeriodSec;
                // Channel 1 replaces the first threshold pair and channel 2 the second. Any other
                // value leaves both pairs as they are, but the remaining fields are still copied.
                if (channel == 1)
                {
                    this.ThresholdHighV1 = binMeasuringPointConfig.ThresholdHigh;
                    this.ThresholdLowV1 = binMeasuringPointConfig.ThresholdLow;

                }
                else if (channel == 2)
                {
                    this.ThresholdHighV2 = binMeasuringPointConfig.ThresholdHigh;
                    this.ThresholdLowV2 = binMeasuringPointConfig.ThresholdLow;

                }
            // The one pair of delay minutes is copied whatever the channel, so it applies to both
            // threshold pairs.
            this.ThresholdHighTempoMinutes = binMeasuringPointConfig.ThresholdHighTempoMinutes;
            this.ThresholdLowTempoMinutes = binMeasuringPointConfig.ThresholdLowTempoMinutes;

            this.AlarmMode = binMeasuringPointConfig.AlarmMode;
            this.ButtonAvailable = binMeasuringPointConfig.ButtonAvailable;
            this.OfflineModeTempoSec = binMeasuringPointConfig.OfflineModeTempoSec;

        }
    }

}
