/*
 * Builds or parses a shorter full NanoSpy configuration command. After the shared header it
 * carries the measuring and datalogging periods, two threshold sets with their tempo bytes,
 * rights, alarm mode, button availability, offline tempo, a config-mode byte, the waiting time and
 * the working type. Unlike SetFullConfigU it has no probe, scaling or reserved fields, and its
 * building constructor takes a separate value for each of the four tempo bytes. GetRelevantBytes
 * writes these fields without the header, the config mode and the waiting time.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.NanoSpy
{
    public class SetFullConfigV2 : AbstractNanoSpyCommand
    {
        public BinUInt32 MeasuringPeriodSec { get; set; }

        public BinUInt32 DataloggingPeriodSec { get; set; }

        /// <summary>
        /// The thresholds are built from short arguments, so they are signed.
        /// </summary>
        public BinInt16 ThresholdHighV1 { get; set; }

        public BinInt16 ThresholdLowV1 { get; set; }

        public BinInt16 ThresholdHighV2 { get; set; }

        public BinInt16 ThresholdLowV2 { get; set; }

        /// <summary>
        /// Each tempo byte pairs with the threshold of the same high or low side and the same V1 or
        /// V2 set.
        /// </summary>
        public BinByte ThresholdHighTempoMinutesV1 { get; set; }

        public BinByte ThresholdLowTempoMinutesV1 { get; set; }

        public BinByte ThresholdHighTempoMinutesV2 { get; set; }

        public BinByte ThresholdLowTempoMinutesV2 { get; set; }

        public BinEnumByte<EnumNanoSpyRights> Rights { get; set; }

        public BinEnumByte<EnumNanoSpyAlarmMode> AlarmMode { get; set; }

        public BinBoolean ButtonAvailable { get; set; }

        public BinUInt16 OfflineModeTempoSec { get; set; }

        /// <summary>
        /// Fixed to 0x01 when building; in the parsing constructor this is only the starting value
        /// before Read.
        /// </summary>
        public BinByte ConfigMode { get; set; }

        public BinByte WaitingTime { get; set; }

        public BinEnumByte<EnumNanoWorkingType> WorKingType { get; set; }

        /// <summary>
        /// Parsing constructor. The base's parameterless constructor registers the header first, so
        /// Read consumes the header and then the 17 fields below.
        /// </summary>
        public SetFullConfigV2(byte[] bytes)
        {
            MeasuringPeriodSec = new BinUInt32();
            DataloggingPeriodSec = new BinUInt32();
            ThresholdHighV1 = new BinInt16();
            ThresholdLowV1 = new BinInt16();
            ThresholdHighV2 = new BinInt16();
            ThresholdLowV2 = new BinInt16();
            ThresholdHighTempoMinutesV1 = new BinByte();
            ThresholdLowTempoMinutesV1 = new BinByte();
            ThresholdHighTempoMinutesV2 = new BinByte();
            ThresholdLowTempoMinutesV2 = new BinByte();
            Rights = new BinEnumByte<EnumNanoSpyRights>();
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>();
            ButtonAvailable = new BinBoolean();
            OfflineModeTempoSec = new BinUInt16();
            ConfigMode = new BinByte() { Value = 0x01 };
            WaitingTime = new BinByte { Value = 0x00 };
            WorKingType = new BinEnumByte<EnumNanoWorkingType>();

            // The registration order is the wire order and must match the Register call in the
            // building constructor.
            Register(MeasuringPeriodSec,
                DataloggingPeriodSec,
                ThresholdHighV1,
                ThresholdLowV1,
                ThresholdHighV2,
                ThresholdLowV2,
                ThresholdHighTempoMinutesV1,
                ThresholdLowTempoMinutesV1,
                ThresholdHighTempoMinutesV2,
                ThresholdLowTempoMinutesV2,
                Rights,
                AlarmMode,
                ButtonAvailable,
                OfflineModeTempoSec,
                ConfigMode,
                WaitingTime,
                WorKingType
                );
            Read(bytes);
        }

        /// <summary>
        /// Writes 15 configuration fields into a new buffer in registered order, skipping
        /// ConfigMode and WaitingTime, so WorKingType follows OfflineModeTempoSec directly. The
        /// header is not included.
        /// </summary>
        public byte[] GetRelevantBytes()
        {
            // The size is the sum of exactly the fields written below; keep both lists in step
            // when changing the layout.
            var bytes = new byte[MeasuringPeriodSec.GetSize() + DataloggingPeriodSec.GetSize() + ThresholdHighV1.GetSize() +
                                 ThresholdLowV1.GetSize() +
                                 ThresholdHighV2.GetSize() + ThresholdLowV2.GetSize() + ThresholdHighTempoMinutesV1.GetSize() +
                                 ThresholdLowTempoMinutesV1.GetSize() + ThresholdHighTempoMinutesV2.GetSize() +
                                 ThresholdLowTempoMinutesV2.GetSize() + Rights.GetSize() + AlarmMode.GetSize() +
                                 ButtonAvailable.GetSize() + OfflineModeTempoSec.GetSize() + WorKingType.GetSize()];
            // Each ToBin writes at offset and moves offset forward by that field's size, so the
            // call order sets the byte layout.
            int offset = 0;
            MeasuringPeriodSec.ToBin(bytes, ref offset);
            DataloggingPeriodSec.ToBin(bytes, ref offset);
            ThresholdHighV1.ToBin(bytes, ref offset);
            ThresholdLowV1.ToBin(bytes, ref offset);
            ThresholdHighV2.ToBin(bytes, ref offset);
            ThresholdLowV2.ToBin(bytes, ref offset);
            ThresholdHighTempoMinutesV1.ToBin(bytes, ref offset);
            ThresholdLowTempoMinutesV1.ToBin(bytes, ref offset);
            ThresholdHighTempoMinutesV2.ToBin(bytes, ref offset);
            ThresholdLowTempoMinutesV2.ToBin(bytes, ref offset);
            Rights.ToBin(bytes, ref offset);
            AlarmMode.ToBin(bytes, ref offset);
            ButtonAvailable.ToBin(bytes, ref offset);
            OfflineModeTempoSec.ToBin(bytes, ref offset);
            WorKingType.ToBin(bytes, ref offset);
            return bytes;
        }

        /// <summary>
        /// Building constructor. The command type is fixed to SET_FULL_CONFIG_V2, and each tempo
        /// argument sets its own byte. For example, 5, 2, 10, 3 give V1 high 5, V1 low 2, V2 high
        /// 10 and V2 low 3.
        /// </summary>
        public SetFullConfigV2(short commandId, string modem, string relay, string serial, 
            uint measuringPeriodSec,
            uint dataloggingPeriodSec,
            short thresholdHighV1,
            short thresholdLowV1,
            short thresholdHighV2,
            short thresholdLowV2,
            byte thresholdHighTempoV1,
            byte thresholdLowTempoV1,
            byte thresholdHighTempoV2,
            byte thresholdLowTempoV2,
            EnumNanoSpyRights rights,
            EnumNanoSpyAlarmMode alarmMode,
            bool buttonAvailable,
            ushort offlineModeTempoSec,
            EnumNanoWorkingType workingType)
            : base(commandId, EnumNanoSpyCommand.SET_FULL_CONFIG_V2, modem, relay, serial)
        {
            MeasuringPeriodSec = new BinUInt32(measuringPeriodSec);
            DataloggingPeriodSec = new BinUInt32(dataloggingPeriodSec);
            ThresholdHighV1 = new BinInt16(thresholdHighV1);
            ThresholdLowV1 = new BinInt16(thresholdLowV1);
            ThresholdHighV2 = new BinInt16(thresholdHighV2);
            ThresholdLowV2 = new BinInt16(thresholdLowV2);
            ThresholdHighTempoMinutesV1 = new BinByte(thresholdHighTempoV1);
            ThresholdLowTempoMinutesV1 = new BinByte(thresholdLowTempoV1);
            ThresholdHighTempoMinutesV2 = new BinByte(thresholdHighTempoV2);
            ThresholdLowTempoMinutesV2 = new BinByte(thresholdLowTempoV2);
            Rights = new BinEnumByte<EnumNanoSpyRights>(rights);
            AlarmMode = new BinEnumByte<EnumNanoSpyAlarmMode>(alarmMode);
            ButtonAvailable = new BinBoolean(buttonAvailable);
            OfflineModeTempoSec = new BinUInt16(offlineModeTempoSec);
            // The config mode and waiting time are not caller values; here they are always 0x01
            // and 0x00.
            ConfigMode = new BinByte() { Value = 0x01 };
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
                ThresholdHighTempoMinutesV1,
                ThresholdLowTempoMinutesV1,
                ThresholdHighTempoMinutesV2,
                ThresholdLowTempoMinutesV2,
                Rights,
                AlarmMode,
                ButtonAvailable,
                OfflineModeTempoSec,
                ConfigMode,
                WaitingTime,
                WorKingType
            );
        }
    }
}
