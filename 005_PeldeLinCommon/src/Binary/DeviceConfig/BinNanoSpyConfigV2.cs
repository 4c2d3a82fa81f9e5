/*
 * Holds a 26-byte, two-channel device configuration as a fixed sequence of typed binary fields
 * registered with the AbstractBin base class. Instances come from four sources: a raw byte buffer,
 * which is zero-padded when short and then read; built-in defaults; a V1 configuration converted
 * field by field; or per-channel updates from a measuring-point configuration. The buffer
 * constructor and the private Init both register the same fields in the same order, so objects
 * from any constructor have the same field sequence. UpdateFromMeasuringPointConfig runs after
 * construction and only replaces property values.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Binary.DeviceConfig
{

    public class BinNanoSpyConfigV2 : AbstractBin
    {
        /// <summary>
        /// Expected buffer size. The registered fields add up to 25 bytes of fixed-width integers
        /// and enum bytes, plus the boolean, so this matches if BinBoolean takes one byte.
        /// </summary>
        private const int LENGTH = 26;
        /// <summary>
        /// Every property has a private setter and is set only by the constructors, Init and
        /// UpdateFromMeasuringPointConfig.
        /// </summary>
        public BinUInt32 MeasuringPeriodSec { get; private set; }
        public BinUInt32 DataloggingPeriodSec { get; private set; }
        /// <summary>
        /// Threshold and tempo fields come in V1 and V2 sets, one per channel, chosen by the
        /// channel argument of UpdateFromMeasuringPointConfig.
        /// </summary>
        public BinInt16 ThresholdHighV1 { get; private set; }
        public BinInt16 ThresholdLowV1 { get; private set; }
        public BinInt16 ThresholdHighV2 { get; private set; }
        public BinInt16 ThresholdLowV2 { get; private set; }
        public BinByte ThresholdHighTempoMinutesV1 { get; private set; }
        public BinByte ThresholdLowTempoMinutesV1 { get; private set; }
        public BinByte ThresholdHighTempoMinutesV2 { get; private set; }
        public BinByte ThresholdLowTempoMinutesV2 { get; private set; }
        public BinEnumByte<EnumNanoSpyRights> Rights { get; private set; }
        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; private set; }
        public BinEnumByte<EnumNanoWorkingType> WorkingType { get; private set; }
        public BinBoolean ButtonAvailable { get; private set; }
        public BinUInt16 OfflineModeTempoSec { get; private set; }

        public BinNanoSpyConfigV2(byte[] bytes)
        {

            // Empty field objects must exist before Register and Read, because Read fills
            // whichever objects were registered.
            this.MeasuringPeriodSec = new BinUInt32();
            this.DataloggingPeriodSec = new BinUInt32();
            this.ThresholdHighV1 = new BinInt16();
            this.ThresholdLowV1 = new BinInt16();
            this.ThresholdHighV2 = new BinInt16();
            this.ThresholdLowV2 = new BinInt16();
            this.ThresholdHighTempoMinutesV1 = new BinByte();
            this.ThresholdLowTempoMinutesV1 = new BinByte();
            this.ThresholdHighTempoMinutesV2 = new BinByte();
            this.ThresholdLowTempoMinutesV2 = new BinByte();
            this.Rights = new BinEnumByte<EnumNanoSpyRights>();
            this.AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            this.ButtonAvailable = new BinBoolean();
            this.OfflineModeTempoSec = new BinUInt16();
            this.WorkingType = new BinEnumByte<EnumNanoWorkingType>();

            // Registration order: ButtonAvailable and OfflineModeTempoSec come before WorkingType,
            // unlike the property declarations. Init registers in this same order, so any
            // reordering has to be made in both lists.
            Register(new IBinReadableWritable[] { this.MeasuringPeriodSec,
                                                this.DataloggingPeriodSec,
                                                this.ThresholdHighV1,
                                                this.ThresholdLowV1,
                                                this.ThresholdHighV2,
                                                this.ThresholdLowV2,
                                                this.ThresholdHighTempoMinutesV1,
                                                this.ThresholdLowTempoMinutesV1,
                                                this.ThresholdHighTempoMinutesV2,
                                                this.ThresholdLowTempoMinutesV2,
                                                this.Rights,
                                                this.AlarmMode,
                                                this.ButtonAvailable,
                                                this.OfflineModeTempoSec,
                                                this.WorkingType });
            // A null array throws NullReferenceException here. Shorter input is copied into a
            // zeroed 26-byte array, so fields whose bytes lie past its end read as zero. Unlike
            // Init, no 180-second minimum is applied to OfflineModeTempoSec on this path.
            if (bytes.Length < LENGTH)
            {
                byte[] toRead = new byte[LENGTH];
                System.Array.Copy(bytes, toRead, bytes.Length);
                this.Read(toRead);
            }
            else
            {

                // Input of 26 bytes or more goes to Read unchanged.
                this.Read(bytes);
            }
        }

        /// <summary>
        /// Builds default values through Init. Measuring period is 60 s and datalogging 900 s. V1
        /// thresholds are 30000 high and -20000 low; V2 thresholds are 10000 and 0. All four tempos
        /// are 15 minutes. Rights is Private, there is no alarm management, the working type is
        /// Standart and the button is off. The offline tempo is 7200 s, which is above the 180
        /// minimum and kept as is.
        /// </summary>
        public BinNanoSpyConfigV2()
        {

            this.Init(60, 900, 30000, -20000, 10000, 0, 15, 15, 15, 15, EnumNanoSpyRights.Private, EnumNanoSpyAlarmMode.NoAlarmManagement, EnumNanoWorkingType.Standart, false, 7200);

        }

        /// <summary>
        /// Reading of v1 config can be performed
        /// </summary>
        /// <param name="binNanoConfigV1"></param>
        public BinNanoSpyConfigV2(BinNanoSpyConfig binNanoConfigV1)
        {

            // A V1 configuration has only one high and one low tempo, so each is copied to both
            // channels. The V1 config has no working type, so it is fixed to Standart. The V1 byte
            // values of Rights and AlarmMode are cast to the V2 enums. The offline tempo still
            // passes through Init's 180-second minimum.
            this.Init((uint)(binNanoConfigV1.MeasuringPeriodSec), 
                        (uint)(binNanoConfigV1.DataloggingPeriodSec), 
                        (short)(binNanoConfigV1.ThresholdHighV1), 
                        (short)(binNanoConfigV1.ThresholdLowV1), 
                        (short)(binNanoConfigV1.ThresholdHighV2), 
                        (short)(binNanoConfigV1.ThresholdLowV2), 
                        (byte)(binNanoConfigV1.ThresholdHighTempoMinutes),
                        (byte)(binNanoConfigV1.ThresholdLowTempoMinutes), 
                        (byte)(binNanoConfigV1.ThresholdHighTempoMinutes), 
                        (byte)(binNanoConfigV1.ThresholdLowTempoMinutes),
                        (EnumNanoSpyRights)(binNanoConfigV1.Rights.Value),
                        (EnumNanoSpyAlarmMode)(binNanoConfigV1.AlarmMode.Value), 
                        EnumNanoWorkingType.Standart,
                        (bool)(binNanoConfigV1.ButtonAvailable),
                        (ushort)binNanoConfigV1.OfflineModeTempoSec);

        }

        /// <summary>
        /// Creates a new field object for each value, replacing any existing ones. It then
        /// registers them in the same order as the byte constructor, so objects from the byte
        /// constructor and from Init have the same field sequence.
        /// </summary>
        private void Init(uint measuringPeriodSec, 
                        uint dataloggingPeriodSec, 
                        short thresholdHighV1,
                        short thresholdLowV1, 
                        short thresholdHighV2, 
                        short thresholdLowV2, 
                        byte thresholdHighTempoMinutesV1,
                        byte thresholdLowTempoMinutesV1, 
                        byte thresholdHighTempoMinutesV2,
                        byte thresholdLowTempoMinutesV2,
                        EnumNanoSpyRights rights,
                        EnumNanoSpyAlarmMode alarmMode,
                        EnumNanoWorkingType workingType,
                        bool buttonAvailable, ushort offlineModeTempoSec)
        {

            this.MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            this.DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            this.ThresholdHighV1 = new BinInt16(thresholdHighV1);
            this.ThresholdLowV1 = new BinInt16(thresholdLowV1);
            this.ThresholdHighV2 = new BinInt16(thresholdHighV2);
            this.ThresholdLowV2 = new BinInt16(thresholdLowV2);
            this.ThresholdHighTempoMinutesV1 = new BinByte(thresholdHighTempoMinutesV1);
            this.ThresholdLowTempoMinutesV1 = new BinByte(thresholdLowTempoMinutesV1);
            this.ThresholdHighTempoMinutesV2 = new BinByte(thresholdHighTempoMinutesV2);
            this.ThresholdLowTempoMinutesV2 = new BinByte(thresholdLowTempoMinutesV2);
            this.Rights = new BinEnumByte<EnumNanoSpyRights>(rights);
            this.AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            this.WorkingType = new BinEnumByte<EnumNanoWorkingType>(workingType);
            this.ButtonAvailable = new BinBoolean(buttonAvailable);
            // Lower bound on the offline tempo: 60 is raised to 180, while 180 or more, such as
            // 7200, is kept.
            if (offlineModeTempoSec < 180) offlineModeTempoSec = 180;
            this.OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            Register(new IBinReadableWritable[] { this.MeasuringPeriodSec,
                                                this.DataloggingPeriodSec,
                                                this.ThresholdHighV1,
                                                this.ThresholdLowV1,
                                                this.ThresholdHighV2,
                                                this.ThresholdLowV2,
                                                this.ThresholdHighTempoMinutesV1,
                                                this.ThresholdLowTempoMinutesV1,
                                                this.ThresholdHighTempoMinutesV2,
                                                this.ThresholdLowTempoMinutesV2,
                                                this.Rights,
                                                this.AlarmMode,
                                                this.ButtonAvailable,
                                                this.OfflineModeTempoSec,
                                                this.WorkingType});
        }

        /// <summary>
        /// Takes the measuring period, datalogging period, alarm mode, button flag, offline tempo
        /// and working type from the measuring-point configuration whatever the channel is. Rights
        /// is never changed. A null source throws NullReferenceException on the first access.
        /// </summary>
        public void UpdateFromMeasuringPointConfig(BinMeasuringPointNanoSpyConfig binMeasuringPointConfig,
                                                    byte channel)
        {
                this.MeasuringPeriodSec = binMeasuringPointConfig.MeasuringPeriodSec;
                this.DataloggingPeriodSec = binMeasuringPointConfig.DataloggingPeriodSec;
                // Channel 1 writes the V1 thresholds and tempos, and channel 2 the V2 ones. Any
                // other channel leaves both threshold sets unchanged but still applies the shared
                // fields above and below.
                if (channel == 1)
                {
                    this.ThresholdHighV1 = binMeasuringPointConfig.ThresholdHigh;
                    this.ThresholdLowV1 = binMeasuringPointConfig.ThresholdLow;
                    this.ThresholdHighTempoMinutesV1 = binMeasuringPointConfig.ThresholdHighTempoMinutes;
                    this.ThresholdLowTempoMinutesV1 = binMeasuringPointConfig.ThresholdLowTempoMinutes;
                }
                else if (channel == 2)
                {
                    this.ThresholdHighV2 = binMeasuringPointConfig.ThresholdHigh;
                    this.ThresholdLowV2 = binMeasuringPointConfig.ThresholdLow;
                    this.ThresholdHighTempoMinutesV2 = binMeasuringPointConfig.ThresholdHighTempoMinutes;
                    this.ThresholdLowTempoMinutesV2 = binMeasuringPointConfig.ThresholdLowTempoMinutes;
                }

            this.AlarmMode = binMeasuringPointConfig.AlarmMode;
            this.ButtonAvailable = binMeasuringPointConfig.ButtonAvailable;
            // This value is assigned directly, so Init's 180-second minimum is not applied. A
            // source value of 60 stays 60.
            this.OfflineModeTempoSec = binMeasuringPointConfig.OfflineModeTempoSec;
            this.WorkingType = binMeasuringPointConfig.WorkingType;
        }
    }
}
