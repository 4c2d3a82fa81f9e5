/*
 * Command payload carrying a full device configuration: two 32-bit periods, four signed 16-bit
 * thresholds, two tempo bytes, a memory count, rights, alarm mode, a button flag and an offline
 * tempo, followed by ConfigMode, WaitingTime and Free. Both constructors register all sixteen
 * fields in the same order. The parsing constructor then calls Read. The building constructor
 * sends SET_FULL_CONFIG. GetRelevantBytes serializes only the first thirteen fields, leaving out
 * ConfigMode, WaitingTime and Free, into a new array sized from their GetSize values.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class SetFullConfig : AbstractNanoSpyCommand
    {

        /// <summary>
        /// The property order here matches the order passed to Register in both constructors and
        /// the order GetRelevantBytes writes. Keep all three in step when adding or moving a field.
        /// </summary>
        public BinUInt32 MeasuringPeriodSec { get; set; }
        public BinUInt32 DataloggingPeriodSec { get; set; }
        public BinInt16 ThresholdHighV1 { get; set; }
        public BinInt16 ThresholdLowV1 { get; set; }
        public BinInt16 ThresholdHighV2 { get; set; }
        public BinInt16 ThresholdLowV2 { get; set; }
        public BinByte ThresholdHighTempoMinutes { get; set; }
        public BinByte ThresholdLowTempoMinutes { get; set; }
        public BinUInt16 MemoryNbMeasures { get; set; }
        public BinEnumByte<EnumNanoSpyRights> Rights { get; set; }
        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; set; }
        public BinBoolean ButtonAvailable { get; set; }
        public BinUInt16 OfflineModeTempoSec { get; set; }
        public BinByte ConfigMode { get; set; }
        public BinByte WaitingTime { get; set; }
        public BinByte Free { get; set; }

        public SetFullConfig(byte[] bytes)
        {
            MeasuringPeriodSec = new BinUInt32();
            DataloggingPeriodSec = new BinUInt32();
            ThresholdHighV1 = new BinInt16();
            ThresholdLowV1 = new BinInt16();
            ThresholdHighV2 = new BinInt16();
            ThresholdLowV2 = new BinInt16();
            ThresholdHighTempoMinutes = new BinByte();
            ThresholdLowTempoMinutes = new BinByte();
            MemoryNbMeasures = new BinUInt16();
            Rights = new BinEnumByte<EnumNanoSpyRights>();
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            ButtonAvailable = new BinBoolean();
            OfflineModeTempoSec = new BinUInt16();
            // ConfigMode starts at 1 here, as in the building constructor, and only Read can
            // change it on this path.
            ConfigMode = new BinByte(1);
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            Register(MeasuringPeriodSec, DataloggingPeriodSec, ThresholdHighV1, ThresholdLowV1, ThresholdHighV2,
                ThresholdLowV2, ThresholdHighTempoMinutes, ThresholdLowTempoMinutes,
                MemoryNbMeasures, Rights, AlarmMode, ButtonAvailable, OfflineModeTempoSec,
                ConfigMode, WaitingTime, Free);
            Read(bytes);
        }

        /// <summary>
        /// Writes the thirteen configuration fields, from MeasuringPeriodSec through
        /// OfflineModeTempoSec, into a fresh array with no command header and without ConfigMode,
        /// WaitingTime or Free. The result depends only on the field values, so parsed and built
        /// instances with equal settings yield equal bytes.
        /// </summary>
        public byte[] GetRelevantBytes()
        {
            // The array length is the sum of each written field's GetSize, so it fits exactly what
            // the ToBin calls below write. For example, if each field is as wide as its type and
            // the boolean takes one byte, the length is 4+4+2+2+2+2+1+1+2+1+1+1+2 = 25.
            var bytes = new byte[
                MeasuringPeriodSec.GetSize() +
                DataloggingPeriodSec.GetSize() +
                ThresholdHighV1.GetSize() +
                ThresholdLowV1.GetSize() +
                ThresholdHighV2.GetSize() +
                ThresholdLowV2.GetSize() +
                ThresholdHighTempoMinutes.GetSize() +
                ThresholdLowTempoMinutes.GetSize() +
                MemoryNbMeasures.GetSize() +
                Rights.GetSize() +
                AlarmMode.GetSize() +
                ButtonAvailable.GetSize() +
                OfflineModeTempoSec.GetSize()
            ];

            // Each ToBin call writes at pos and advances it by reference, so the calls must stay
            // in this order to lay the fields end to end with no gaps.
            var pos = 0;

            MeasuringPeriodSec.ToBin(bytes, ref pos);
            DataloggingPeriodSec.ToBin(bytes, ref pos);
            ThresholdHighV1.ToBin(bytes, ref pos);
            ThresholdLowV1.ToBin(bytes, ref pos);
            ThresholdHighV2.ToBin(bytes, ref pos);
            ThresholdLowV2.ToBin(bytes, ref pos);
            ThresholdHighTempoMinutes.ToBin(bytes, ref pos);
            ThresholdLowTempoMinutes.ToBin(bytes, ref pos);
            MemoryNbMeasures.ToBin(bytes, ref pos);
            Rights.ToBin(bytes, ref pos);
            AlarmMode.ToBin(bytes, ref pos);
            ButtonAvailable.ToBin(bytes, ref pos);
            OfflineModeTempoSec.ToBin(bytes, ref pos);

            return bytes;
        }

        /// <summary>
        /// The tempo bytes are stored in ThresholdHighTempoMinutes and ThresholdLowTempoMinutes. No
        /// value is range-checked or compared, so a low threshold above its high threshold passes
        /// through as given.
        /// </summary>
        public SetFullConfig(short commandId, string modem, string relay, string serial,
            uint measuringPeriodSec,
            uint dataloggingPeriodSec,
            short thresholdHighV1,
            short thresholdLowV1,
            short thresholdHighV2,
            short thresholdLowV2,
            byte thresholdHighTempo,
            byte thresholdLowTempo,
            ushort memoryNbMeasures,
            EnumNanoSpyRights rights,
            EnumNanoSpyAlarmMode alarmMode,
            bool buttonAvailable,
            ushort offlineModeTempoSec)
             : base(commandId, EnumNanoSpyCommand.SET_FULL_CONFIG, modem, relay, serial)
        {
            MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            ThresholdHighV1 = new BinInt16(thresholdHighV1);
            ThresholdLowV1 = new BinInt16(thresholdLowV1);
            ThresholdHighV2 = new BinInt16(thresholdHighV2);
            ThresholdLowV2 = new BinInt16(thresholdLowV2);
            ThresholdHighTempoMinutes = new BinByte(thresholdHighTempo);
            ThresholdLowTempoMinutes = new BinByte(thresholdLowTempo);
            MemoryNbMeasures = new BinUInt16(memoryNbMeasures);
            Rights = new BinEnumByte<EnumNanoSpyRights>(rights);
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            ButtonAvailable = new BinBoolean(buttonAvailable);
            OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            // The caller cannot choose ConfigMode, which is fixed at 1, while WaitingTime and Free
            // are fixed at 0.
            ConfigMode = new BinByte(1);
            WaitingTime = new BinByte(0);
            Free = new BinByte(0);
            // This field order must match the parsing constructor's Register call so that building
            // and parsing agree.
            Register(MeasuringPeriodSec, DataloggingPeriodSec, ThresholdHighV1, ThresholdLowV1, ThresholdHighV2,
                ThresholdLowV2, ThresholdHighTempoMinutes, ThresholdLowTempoMinutes,
                MemoryNbMeasures, Rights, AlarmMode, ButtonAvailable, OfflineModeTempoSec,
                ConfigMode, WaitingTime, Free);
        }
    }
 }
