/*
 * Builds or parses a full NanoSpy configuration command that adds probe and scaling settings to
 * the measuring, datalogging, threshold, rights, alarm and offline settings. Both constructors
 * create the same 29 body fields and register them in one order after the shared header. The
 * parsing constructor then reads them from a payload, while the building constructor fills them
 * from arguments and zeroes the reserved and waiting-time bytes. GetRelevantBytes writes a subset
 * of the fields into a separate buffer, leaving out the header, the config-mode byte, the six
 * reserved bytes and the waiting time.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class SetFullConfigU : AbstractNanoSpyCommand
    {
        /// <summary>
        /// Built from a uint argument, so the period can go up to uint.MaxValue.
        /// </summary>
        public BinUInt32 MeasuringPeriodSec { get; set; }

        public BinUInt32 DataloggingPeriodSec { get; set; }

        /// <summary>
        /// The thresholds are built from short arguments, so they are signed and can hold negative
        /// limits.
        /// </summary>
        public BinInt16 ThresholdHighV1 { get; set; }

        public BinInt16 ThresholdLowV1 { get; set; }

        public BinInt16 ThresholdHighV2 { get; set; }

        public BinInt16 ThresholdLowV2 { get; set; }

        /// <summary>
        /// The four tempo bytes form two pairs, one pair per threshold set; the building
        /// constructor gives both pairs the same high and low values.
        /// </summary>
        public BinByte ThresholdHighTempoV1Minutes { get; set; }

        public BinByte ThresholdLowTempoV1Minutes { get; set; }

        public BinByte ThresholdHighTempoV2Minutes { get; set; }

        public BinByte ThresholdLowTempoV2Minutes { get; set; }

        public BinEnumByte<EnumNanoSpyRights> Rights { get; set; }

        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; set; }

        public BinBoolean ButtonAvailable { get; set; }

        /// <summary>
        /// Built from a ushort argument, so the largest value is 65535.
        /// </summary>
        public BinUInt16 OfflineModeTempoSec { get; set; }

        /// <summary>
        /// Set to 0x01 in both constructors; in the parsing constructor this is only the starting
        /// value before Read.
        /// </summary>
        public BinByte ConfigMode { get; set; }

        public BinEnumByte<EnumNanoSpyProbeType> ProbeType { get; set; }

        public BinInt16 HighScale { get; set; }

        public BinInt16 LowScale { get; set; }

        public BinByte ScaleMultiplierForCounting { get; set; }

        public BinByte ToRCoefFilter { get; set; }

        public BinByte Resolution { get; set; }

        /// <summary>
        /// Free1 to Free6 and WaitingTime are written as zero when building and are left out of
        /// GetRelevantBytes.
        /// </summary>
        public BinByte Free1 { get; set; }

        public BinByte Free2 { get; set; }

        public BinByte Free3 { get; set; }

        public BinByte Free4 { get; set; }

        public BinByte Free5 { get; set; }

        public BinByte Free6 { get; set; }

        public BinByte WaitingTime { get; set; }

        public BinEnumByte<EnumNanoWorkingType> WorKingType { get; set; }

        /// <summary>
        /// Parsing constructor. The base's parameterless constructor has already registered the
        /// header, so these fields are read after it.
        /// </summary>
        public SetFullConfigU(byte[] bytes)
        {
            MeasuringPeriodSec = new BinUInt32();
            DataloggingPeriodSec = new BinUInt32();
            ThresholdHighV1 = new BinInt16();
            ThresholdLowV1 = new BinInt16();
            ThresholdHighV2 = new BinInt16();
            ThresholdLowV2 = new BinInt16();
            ThresholdHighTempoV1Minutes = new BinByte();
            ThresholdLowTempoV1Minutes = new BinByte();
            ThresholdHighTempoV2Minutes = new BinByte();
            ThresholdLowTempoV2Minutes = new BinByte();
            Rights = new BinEnumByte<EnumNanoSpyRights>();
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            ButtonAvailable = new BinBoolean();
            OfflineModeTempoSec = new BinUInt16();
            ConfigMode = new BinByte() { Value = 0x01 };
            ProbeType = new BinEnumByte<EnumNanoSpyProbeType>();
            HighScale = new BinInt16();
            LowScale = new BinInt16();
            ScaleMultiplierForCounting = new BinByte();
            ToRCoefFilter = new BinByte();
            Resolution = new BinByte();
            Free1 = new BinByte();
            Free2 = new BinByte();
            Free3 = new BinByte();
            Free4 = new BinByte();
            Free5 = new BinByte();
            Free6 = new BinByte();
            WaitingTime = new BinByte();
            WorKingType = new BinEnumByte<EnumNanoWorkingType>();

            // The registration order is the wire order. The building constructor must register the
            // same fields in the same sequence, or a payload built there would not parse back into
            // the same fields here.
            Register(MeasuringPeriodSec,
                DataloggingPeriodSec,
                ThresholdHighV1,
                ThresholdLowV1,
                ThresholdHighV2,
                ThresholdLowV2,
                ThresholdHighTempoV1Minutes,
                ThresholdLowTempoV1Minutes,
                ThresholdHighTempoV2Minutes,
                ThresholdLowTempoV2Minutes,
                Rights,
                AlarmMode,
                ButtonAvailable,
                OfflineModeTempoSec,
                ConfigMode,
                ProbeType,
                HighScale,
                LowScale,
                ScaleMultiplierForCounting,
                ToRCoefFilter,
                Resolution,
                Free1,
                Free2,
                Free3,
                Free4,
                Free5,
                Free6,
                WaitingTime,
                WorKingType
                );
            // Read fills the header and then these 29 fields from the bytes.
            Read(bytes);
        }

        /// <summary>
        /// Serializes 21 configuration fields in their registered order but skips ConfigMode, Free1
        /// to Free6 and WaitingTime with no gaps, so WorKingType comes straight after Resolution
        /// instead of after the reserved bytes. The header is not included.
        /// </summary>
        public byte[] GetRelevantBytes()
        {
            // The buffer size is the sum of exactly the fields written below. Adding or removing a
            // field means changing both lists, or the buffer will not match what is written into
            // it.
            var bytes = new byte[MeasuringPeriodSec.GetSize() + DataloggingPeriodSec.GetSize() + ThresholdHighV1.GetSize() + 
                ThresholdLowV1.GetSize() +
                                 ThresholdHighV2.GetSize() + ThresholdLowV2.GetSize() + ThresholdHighTempoV1Minutes.GetSize() +
                                 ThresholdLowTempoV1Minutes.GetSize() + ThresholdHighTempoV2Minutes.GetSize() + 
                                 ThresholdLowTempoV2Minutes.GetSize() + Rights.GetSize() + AlarmMode.GetSize() + 
                                 ButtonAvailable.GetSize() + OfflineModeTempoSec.GetSize() + 
                                 ProbeType.GetSize() + HighScale.GetSize() + LowScale.GetSize() + ScaleMultiplierForCounting.GetSize() + 
                                 ToRCoefFilter.GetSize() + Resolution.GetSize() + WorKingType.GetSize()];
            // Each ToBin writes its field at offset and advances offset by that field's size, so
            // the calls must run in this order.
            int offset = 0;
            MeasuringPeriodSec.ToBin(bytes, ref offset);
            DataloggingPeriodSec.ToBin(bytes, ref offset);
            ThresholdHighV1.ToBin(bytes, ref offset);
            ThresholdLowV1.ToBin(bytes, ref offset);
            ThresholdHighV2.ToBin(bytes, ref offset);
            ThresholdLowV2.ToBin(bytes, ref offset);
            ThresholdHighTempoV1Minutes.ToBin(bytes, ref offset);
            ThresholdLowTempoV1Minutes.ToBin(bytes, ref offset);
            ThresholdHighTempoV2Minutes.ToBin(bytes, ref offset);
            ThresholdLowTempoV2Minutes.ToBin(bytes, ref offset);
            Rights.ToBin(bytes, ref offset);
            AlarmMode.ToBin(bytes, ref offset);
            ButtonAvailable.ToBin(bytes, ref offset);
            OfflineModeTempoSec.ToBin(bytes, ref offset);
            ProbeType.ToBin(bytes, ref offset);
            HighScale.ToBin(bytes, ref offset);
            LowScale.ToBin(bytes, ref offset);
            ScaleMultiplierForCounting.ToBin(bytes, ref offset);
            ToRCoefFilter.ToBin(bytes, ref offset);
            Resolution.ToBin(bytes, ref offset);
            WorKingType.ToBin(bytes, ref offset);
            return bytes;
        }

        /// <summary>
        /// Building constructor. The command type is fixed to SET_FULL_CONFIG_U, and each argument
        /// is wrapped in its Bin field before registration.
        /// </summary>
        public SetFullConfigU(short commandId, string modem, string relay, string serial, 
            uint measuringPeriodSec, 
            uint dataloggingPeriodSec, 
            short thresholdHighV1, 
            short thresholdLowV1, 
            short thresholdHighV2, 
            short thresholdLowV2, 
            byte thresholdHighTempo, 
            byte thresholdLowTempo, 
            EnumNanoSpyRights rights, 
            EnumNanoSpyAlarmMode alarmMode, 
            bool buttonAvailable, 
            ushort offlineModeTempoSec, 
            EnumNanoSpyProbeType probeType, 
            short highScale, 
            short lowScale, 
            byte scaleMultiplierForCounting, 
            byte toRCoefFilter, 
            byte resolution, 
            EnumNanoWorkingType workingType) 
            : base(commandId, EnumNanoSpyCommand.SET_FULL_CONFIG_U, modem, relay, serial)
        {
            MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            ThresholdHighV1 = new BinInt16(thresholdHighV1);
            ThresholdLowV1 = new BinInt16(thresholdLowV1);
            ThresholdHighV2 = new BinInt16(thresholdHighV2);
            ThresholdLowV2 = new BinInt16(thresholdLowV2);
            // One high-tempo argument and one low-tempo argument feed both the V1 and V2 tempo
            // fields. For example, high 5 and low 2 give 5, 2, 5, 2 in the four tempo bytes.
            ThresholdHighTempoV1Minutes = new BinByte(thresholdHighTempo);
            ThresholdLowTempoV1Minutes = new BinByte(thresholdLowTempo);
            ThresholdHighTempoV2Minutes = new BinByte(thresholdHighTempo);
            ThresholdLowTempoV2Minutes = new BinByte(thresholdLowTempo);
            Rights = new BinEnumByte<EnumNanoSpyRights>(rights);
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            ButtonAvailable = new BinBoolean(buttonAvailable);
            OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            // The config mode is fixed at 0x01 and is not taken from the caller.
            ConfigMode = new BinByte() { Value = 0x01 };
            ProbeType = new BinEnumByte<EnumNanoSpyProbeType>(probeType);
            HighScale = new BinInt16(highScale);
            LowScale = new BinInt16(lowScale);
            ScaleMultiplierForCounting = new BinByte(scaleMultiplierForCounting);
            ToRCoefFilter = new BinByte(toRCoefFilter);
            Resolution = new BinByte(resolution);
            // The reserved bytes and the waiting time are zeroed here because the caller has no
            // argument for them.
            Free1 = new BinByte { Value = 0 };
            Free2 = new BinByte { Value = 0 };
            Free3 = new BinByte { Value = 0 };
            Free4 = new BinByte { Value = 0 };
            Free5 = new BinByte { Value = 0 };
            Free6 = new BinByte { Value = 0 };
            WaitingTime = new BinByte { Value = 0x00 };
            WorKingType = new BinEnumByte<EnumNanoWorkingType>(workingType);
            // Same order as the parsing constructor, so a payload built here parses back into the
            // same fields.
            Register(MeasuringPeriodSec,
                DataloggingPeriodSec,
                ThresholdHighV1,
                ThresholdLowV1,
                ThresholdHighV2,
                ThresholdLowV2,
                ThresholdHighTempoV1Minutes,
                ThresholdLowTempoV1Minutes,
                ThresholdHighTempoV2Minutes,
                ThresholdLowTempoV2Minutes,
                Rights,
                AlarmMode,
                ButtonAvailable,
                OfflineModeTempoSec,
                ConfigMode,
                ProbeType,
                HighScale,
                LowScale,
                ScaleMultiplierForCounting,
                ToRCoefFilter,
                Resolution,
                Free1,
                Free2,
                Free3,
                Free4,
                Free5,
                Free6,
                WaitingTime,
                WorKingType);
        }
    }
}
