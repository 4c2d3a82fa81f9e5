/*
 * Maps logical device parameters, start and end modes, and device-type codes to the byte addresses
 * and byte values used in SpyRF and SpyIP memory images. It also reads probe serials, calibration
 * fields, names and dates back out of those images. There are two kinds of constant: offsets named
 * Index and absolute addresses named Adress. A SpyRF address is its offset plus
 * SpyRF_StartParametersAdress, and a SpyIP address is its offset plus SpyIP_StartParametersAdress.
 * GetParamAdress turns a logical Spy_* id (0 to 15), a channel and a family flag into one of these
 * absolute addresses, and the small per-channel helpers return single SpyRF or SpyIP addresses
 * directly. Device identification runs from a model number or old sub-type byte to EnumDeviceType,
 * and from EnumDeviceType to a prefix byte that the IsPrefixOf checks test; the class holds no
 * state, only constants and static methods.
 */
using PeldeLin.Common.Enums;
using System;
using System.Text;

namespace PeldeLin.Common.Utils
{
    /// <summary>
    /// Classe utilitaire spécifique aux appareils SpyRF 1.0
    /// </summary>
    public class SpyRF1Utils
    {
        /// <summary>
        /// Base added to SpyRF offsets named Index to reach their absolute addresses. For example,
        /// SpyRF_Inhibition_1_Index 148 + 565 gives 713, the address GetParamAdress returns for
        /// channel 1 alarm inhibition, and SpyRF_DataloggingIndex 0x74 (116) + 565 gives 681.
        /// </summary>
        public const Int16 SpyRF_StartParametersAdress = 565;
        /// <summary>
        /// SpyIP counterpart of the base above. SpyIP_StartMode_1_Index 206 + 672 gives 878, the
        /// channel 1 start-mode address in the SpyIP branch of GetParamAdress, and
        /// SpyIP_1_InhibitedAlarmAdress 230 + 672 gives 902.
        /// </summary>
        public const Int16 SpyIP_StartParametersAdress = 672;

        public const Int16 SpyRFModem1_StartParametersAdress = 512;
        /// <summary>
        /// Absolute SpyRF addresses shared by both channels. GetParamAdress returns the same 679,
        /// 680, 681, 684 and 685 whatever the channel, so changing one here means changing both
        /// SpyRF channel switches there, which hold the values as literals.
        /// </summary>
        public const Int16 SpyRF_AlarmModeAdress = 684;
        public const Int16 SpyRF_StartModeAdress = 679;
        public const Int16 SpyRF_MemoryModeAdress = 680;
        public const Int16 SpyRF_DataloggingAdress = 681;
        public const Int16 SpyRF_DateTimeOfStart = 685;
        /// <summary>
        /// Decimal addresses for channel 1 and channel 2, the same pair GetDecimalAddressByChannel
        /// returns. The difference 736 - 703 = 33 is the stride between the two SpyRF channel
        /// blocks used throughout this class.
        /// </summary>
        public const Int16 SpyRF_Decimal = 703;
        public const Int16 SpyRF_DecimalV2 = 736;

        /// <summary>
        /// Channel 1 alarm addresses, each 33 below its channel 2 counterpart (713 and 746, 718 and
        /// 751). The value fields are two addresses apart, against one between the tempo fields.
        /// All of them equal 565 plus the matching SpyRF_Threshold and Inhibition offsets below.
        /// </summary>
        public const Int16 SpyRF_1_InhibitedAlarmAdress = 713;
        public const Int16 SpyRF_1_TempoHighAdress = 714;
        public const Int16 SpyRF_1_TempoLowAdress = 715;
        public const Int16 SpyRF_1_ValueHighAdress = 716;
        public const Int16 SpyRF_1_ValueLowAdress = 718;
        public const Int16 SpyRF_2_InhibitedAlarmAdress = 746;
        public const Int16 SpyRF_2_TempoHighAdress = 747;
        public const Int16 SpyRF_2_TempoLowAdress = 748;
        public const Int16 SpyRF_2_ValueHighAdress = 749;
        public const Int16 SpyRF_2_ValueLowAdress = 751;


        /// <summary>
        /// Offset form of SpyRF_DataloggingAdress: 0x74 is 116, and 116 + 565 = 681.
        /// </summary>
        public const Int16 SpyRF_DataloggingIndex = 0x74;

        public const Int16 SpyRF_ModelIndex = 46;
        public const Int16 SpyRF_NbChannelIndex = 47;
        /// <summary>
        /// SpyRF_InhibitionIndex and SpyRF_Inhibition_2_Index both hold 181, which plus 565 gives
        /// the channel 2 inhibition address 746.
        /// </summary>
        public const Int16 SpyRF_InhibitionIndex = 181;
        public const Int16 SpyRf_SoftVersion = 38;
        public const Int16 SpyRfModem_SoftVersion = 14;
        public const Int16 SpyRf_BatteryEndOfLifeDetecttionThreshold = 102; //0x66
        public const Int16 SpyRf_BatteryEndOfLifeCounter = 42;  //0x2A
        public const Int16 SpyRf_RadioWindow = 70; //0x46

        /// <summary>
        /// Probe serial offsets read by GetProbeSerialForSpyRf: 4 bytes from Index_1 and 8 bytes
        /// from Index_2, which lies 30 further on. Channel 2 sits 128 above channel 1 (293 to 421,
        /// 323 to 451).
        /// </summary>
        public const Int16 SpyRF_ProbeChannel_1_Index_1 = 293;  //N° de série de la sonde
        public const Int16 SpyRF_ProbeChannel_1_Index_2 = 323;  //N° de série de la sonde
        public const Int16 SpyRF_ProbeChannel_2_Index_1 = 421;  //N° de série de la sonde
        public const Int16 SpyRF_ProbeChannel_2_Index_2 = 451;  //N° de série de la sonde

        /// <summary>
        /// Unit offsets per channel; 175 - 142 = 33, the same channel stride as the alarm
        /// addresses.
        /// </summary>
        public const Int16 SpyRF_UnitChannel_1_Index = 142;
        public const Int16 SpyRF_UnitChannel_2_Index = 175;

        /// <summary>
        /// Channel 1 threshold offsets; adding 565 gives 713 to 718, the channel 1 alarm addresses
        /// above. SpyRF_Universal_Resolution_1_Index 159 + 565 gives 724, which
        /// GetResolutionUAddresForSpyRfx returns for channel 1.
        /// </summary>
        public const Int16 SpyRF_Inhibition_1_Index = 148;
        public const Int16 SpyRF_ThresholdHighTempo_1_Index = 149;
        public const Int16 SpyRF_ThresholdLowTempo_1_Index = 150;
        public const Int16 SpyRF_ThresholdHighValue_1_Index = 151;
        public const Int16 SpyRF_ThresholdLowValue_1_Index = 153;
        public const Int16 SpyRF_Universal_Resolution_1_Index = 159;

        /// <summary>
        /// Channel 2 offsets, each 33 above channel 1. 176 + 565 = 741 matches the channel 2
        /// probe-type address in GetProbeTypeAddressByDeviceTypeRfx, and 192 + 565 = 757 matches
        /// the channel 2 resolution address.
        /// </summary>
        public const Int16 SpyRF_Universal_Resolution_2_Index = 192;
        public const Int16 SpyRF_ProbeType_2_Index = 176;
        public const Int16 SpyRF_Inhibition_2_Index = 181;
        public const Int16 SpyRF_ThresholdHighTempo_2_Index = 182;
        public const Int16 SpyRF_ThresholdLowTempo_2_Index = 183;
        public const Int16 SpyRF_ThresholdHighValue_2_Index = 184;
        public const Int16 SpyRF_ThresholdLowValue_2_Index = 186;

        //Calibration
        public const Int16 SpyRF_Calibration_DateTime_1_Index = 285;
        /// <summary>
        /// Channel 1 calibration offsets, read straight from a data array by the GetCalibration
        /// methods. The date takes seven bytes at 285; judgement, metrological type and validity
        /// take one byte each; the responsible name at 297 and the document name at 311 take twelve
        /// bytes each.
        /// </summary>
        public const Int16 SpyRF_Calibration_Judgement_1_Index = 292;
        public const Int16 SpyRF_Calibration_Responsable_1_Index = 297;
        public const Int16 SpyRF_Calibration_MetrologicalType_1_Index = 309;
        public const Int16 SpyRF_Calibration_Validity_1_Index = 310;
        public const Int16 SpyRF_Calibration_Document_1_Index = 311;
        //Calibration
        public const Int16 SpyRF_Calibration_DateTime_2_Index = 413;
        /// <summary>
        /// Channel 2 calibration offsets, each 128 above channel 1 (285 to 413), the same stride as
        /// the probe serial offsets.
        /// </summary>
        public const Int16 SpyRF_Calibration_Judgement_2_Index = 420;
        public const Int16 SpyRF_Calibration_Responsable_2_Index = 425;
        public const Int16 SpyRF_Calibration_MetrologicalType_2_Index = 437;
        public const Int16 SpyRF_Calibration_Validity_2_Index = 438;
        public const Int16 SpyRF_Calibration_Document_2_Index = 439;

        //SpyIp
        public const Int16 SpyIP_DataloggingChannel_1_Index = 208;
        /// <summary>
        /// SpyIP per-channel offsets repeat every 108: datalogging sits at 208, 316, 424 and 532.
        /// Adding 672 gives the datalogging addresses 880, 988, 1096 and 1204 that GetParamAdress
        /// returns.
        /// </summary>
        public const Int16 SpyIP_DataloggingAlarmChannel_1_Index = 209;
        public const Int16 SpyIP_DataloggingChannel_2_Index = 316;
        public const Int16 SpyIP_DataloggingAlarmChannel_2_Index = 317;
        public const Int16 SpyIP_DataloggingChannel_3_Index = 424;
        public const Int16 SpyIP_DataloggingAlarmChannel_3_Index = 425;
        public const Int16 SpyIP_DataloggingChannel_4_Index = 532;
        public const Int16 SpyIP_DataloggingAlarmChannel_4_Index = 532;

        /// <summary>
        /// Unit offsets per SpyIP channel, also 108 apart.
        /// </summary>
        public const Int16 SpyIP_UnitChannel_1_Index = 201;
        public const Int16 SpyIP_UnitChannel_2_Index = 309;
        public const Int16 SpyIP_UnitChannel_3_Index = 417;
        public const Int16 SpyIP_UnitChannel_4_Index = 525;

        /// <summary>
        /// SpyIP probe serial offsets read by GetProbeSerialForSpyIp. Channels are 128 apart and
        /// the second part lies 30 after the first, as in the SpyRF layout.
        /// </summary>
        public const Int16 SpyIP_ProbeChannel_1_Index_1 = 954;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_1_Index_2 = 984;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_2_Index_1 = 1082;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_2_Index_2 = 1112;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_3_Index_1 = 1210;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_3_Index_2 = 1240;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_4_Index_1 = 1338;  //N° de série de la sonde
        public const Int16 SpyIP_ProbeChannel_4_Index_2 = 1368;  //N° de série de la sonde

        //StartMode
        public const Int16 SpyIP_StartMode_1_Index = 206;
        /// <summary>
        /// Start-mode offsets per channel; 206 + 672 = 878 and 314 + 672 = 986 match GetParamAdress
        /// for channels 1 and 2.
        /// </summary>
        public const Int16 SpyIP_StartMode_2_Index = 314;
        public const Int16 SpyIP_StartMode_3_Index = 422;
        public const Int16 SpyIP_StartMode_4_Index = 530;

        //EndMode
        public const Int16 SpyIP_EndMode_1_Index = 207;
        /// <summary>
        /// End-mode offsets sit one address after start mode in each channel block.
        /// </summary>
        public const Int16 SpyIP_EndMode_2_Index = 315;
        public const Int16 SpyIP_EndMode_3_Index = 423;
        public const Int16 SpyIP_EndMode_4_Index = 531;

        //Datetime of start
        public const Int16 SpyIP_DateTimeOfStart_1_Index = 210;
        /// <summary>
        /// The end date follows the start date six addresses later (210 and 216), the size of the
        /// arrays FromDateTime builds.
        /// </summary>
        public const Int16 SpyIP_DateTimeOfStart_2_Index = 318;
        public const Int16 SpyIP_DateTimeOfStart_3_Index = 426;
        public const Int16 SpyIP_DateTimeOfStart_4_Index = 534;

        //Datetime of end
        public const Int16 SpyIP_DateTimeOfEnd_1_Index = 216;
        public const Int16 SpyIP_DateTimeOfEnd_2_Index = 324;
        public const Int16 SpyIP_DateTimeOfEnd_3_Index = 432;
        public const Int16 SpyIP_DateTimeOfEnd_4_Index = 540;

        //StartTargetValue
        public const Int16 SpyIP_StartTargetValue_1_Index = 222;
        /// <summary>
        /// Target value and direction offsets alternate in steps of two within a channel: 222, 224,
        /// 226 and 228 for channel 1.
        /// </summary>
        public const Int16 SpyIP_StartTargetValue_2_Index = 330;
        public const Int16 SpyIP_StartTargetValue_3_Index = 438;
        public const Int16 SpyIP_StartTargetValue_4_Index = 546;

        //StartTargetDirection
        public const Int16 SpyIP_StartTargetDirection_1_Index = 224;
        public const Int16 SpyIP_StartTargetDirection_2_Index = 332;
        public const Int16 SpyIP_StartTargetDirection_3_Index = 440;
        public const Int16 SpyIP_StartTargetDirection_4_Index = 548;

        //EndTargetValue
        public const Int16 SpyIP_EndTargetValue_1_Index = 226;
        public const Int16 SpyIP_EndTargetValue_2_Index = 334;
        public const Int16 SpyIP_EndTargetValue_3_Index = 442;
        public const Int16 SpyIP_EndTargetValue_4_Index = 550;
        //EndTargetDirection
        public const Int16 SpyIP_EndTargetDirection_1_Index = 228;
        public const Int16 SpyIP_EndTargetDirection_2_Index = 336;
        public const Int16 SpyIP_EndTargetDirection_3_Index = 444;
        public const Int16 SpyIP_EndTargetDirection_4_Index = 552;

        /// <summary>
        /// SpyIP alarm offsets: 230 + 672 = 902, 234 + 672 = 906 and 240 + 672 = 912 are the
        /// channel 1 values in GetParamAdress, and each later channel adds 108.
        /// </summary>
        public const Int16 SpyIP_1_InhibitedAlarmAdress = 230;
        public const Int16 SpyIP_1_TempoHighAdress = 234;
        public const Int16 SpyIP_1_TempoLowAdress = 235;
        public const Int16 SpyIP_1_ValueHighAdress = 240;
        public const Int16 SpyIP_1_ValueLowAdress = 242;
        public const Int16 SpyIP_2_InhibitedAlarmAdress = 338;
        public const Int16 SpyIP_2_TempoHighAdress = 342;
        public const Int16 SpyIP_2_TempoLowAdress = 343;
        public const Int16 SpyIP_2_ValueHighAdress = 348;
        public const Int16 SpyIP_2_ValueLowAdress = 350;
        public const Int16 SpyIP_3_InhibitedAlarmAdress = 446;
        public const Int16 SpyIP_3_TempoHighAdress = 450;
        public const Int16 SpyIP_3_TempoLowAdress = 451;
        public const Int16 SpyIP_3_ValueHighAdress = 456;
        public const Int16 SpyIP_3_ValueLowAdress = 458;
        public const Int16 SpyIP_4_InhibitedAlarmAdress = 554;
        public const Int16 SpyIP_4_TempoHighAdress = 558;
        public const Int16 SpyIP_4_TempoLowAdress = 559;
        public const Int16 SpyIP_4_ValueHighAdress = 564;
        public const Int16 SpyIP_4_ValueLowAdress = 566;

        //Alarmes
        public const Int16 Spy_DataloggingAdress = 0;
        /// <summary>
        /// Logical parameter ids (0 to 15 across this group and the two below) that are passed to
        /// GetParamAdress as inputAdress; they are keys, not addresses. Spy_AlarmModeAdress
        /// resolves only in the SpyRF branch. Spy_DataloggingInAlarmAdress and Spy_DateTimeOfEnd
        /// through Spy_EndTargetDirection resolve only in the SpyIP branch. Anywhere else the
        /// result is 0.
        /// </summary>
        public const Int16 Spy_InhibitedAlarmAdress = 1;
        public const Int16 Spy_TempoHighAdress = 2;
        public const Int16 Spy_TempoLowAdress = 3;
        public const Int16 Spy_ValueHighAdress = 4;
        public const Int16 Spy_ValueLowAdress = 5;
        public const Int16 Spy_AlarmModeAdress = 6;

        //Configurations
        public const Int16 Spy_StartModeAdress = 7;
        public const Int16 Spy_MemoryModeAdress = 8;
        public const Int16 Spy_DateTimeOfStart = 9;
        public const Int16 Spy_DateTimeOfEnd = 10;
        public const Int16 Spy_StartTargetValue = 11;
        public const Int16 Spy_StartTargetDirection = 12;
        public const Int16 Spy_EndTargetValue = 13;
        public const Int16 Spy_EndTargetDirection = 14;

        //Datalogging alarm
        public const Int16 Spy_DataloggingInAlarmAdress = 15;

        /// <summary>
        /// Start type to stored byte. An EnumStartingType without a case falls through the switch
        /// and yields 0, so a return of 0 means no mapping was found.
        /// </summary>
        public static Byte GetStartTypeValue(EnumStartingType inputParam)
        {
            byte bReturn = 0;
            switch (inputParam)
            {
                case EnumStartingType.Dated:
                    bReturn = 3;
                    break;
                case EnumStartingType.Immediate:
                    bReturn = 1;
                    break;
                case EnumStartingType.PushButton:
                    bReturn = 2;
                    break;
                case EnumStartingType.OnOff_Channel_1_High:
                    bReturn = 4;
                    break;
                case EnumStartingType.OnOff_Channel_1_Low:
                    bReturn = 5;
                    break;
            }

            return bReturn;
        }

        /// <summary>
        /// The result depends only on isHight and isSpyRf: for SpyRF it is always 0, otherwise high
        /// gives 0 and low gives 1. isSpyRf defaults to false here, while GetParamAdress defaults
        /// it to true.
        /// </summary>
        public static Byte GetEndTypeDirection(bool isHight, Int16 deviceTypeId, Boolean isSpyRf = false)
        {
            byte bReturn = 0;

            if (!isSpyRf)
            {
                if (isHight)
                {
                    bReturn = 0;
                }
                else
                {
                    bReturn =  1;
                }                
            }

            return bReturn;
        }

        /// <summary>
        /// Builds a six-byte date record: minute, hour, a fixed 0x7F, day, month, and year minus
        /// 2000, with each number passed through ByteUtils.DecToBCD. GetValueAsDate reads this
        /// layout back, skipping the third byte and setting seconds to 0. DateTime.MinValue means
        /// no date, and all six bytes stay at their initial 0.
        /// </summary>
        public static Byte[] FromDateTimeWithoutSeconds(DateTime dt)
        {
            Byte[] dtByte = new Byte[6];
            if (dt != DateTime.MinValue)
            {
                dtByte[0] = ByteUtils.DecToBCD((Byte)dt.Minute);
                dtByte[1] = ByteUtils.DecToBCD((Byte)dt.Hour);
                // This byte is not taken from dt, and the six-byte branch of GetValueAsDate never
                // reads it.
                dtByte[2] = 0x7F;
                dtByte[3] = ByteUtils.DecToBCD((Byte)dt.Day);
                dtByte[4] = ByteUtils.DecToBCD((Byte)dt.Month);
                // Only the offset from 2000 is stored, so a year 2000 + n is written as
                // DecToBCD(n).
                dtByte[5] = ByteUtils.DecToBCD((Byte)(dt.Year - 2000));
            }
            return dtByte;
        }

        /// <summary>
        /// Two value tables chosen by isSpyRf, which defaults to false. SpyRF knows only NoEnd (1)
        /// and FullMemory (2); the other family maps Dated 3, TouchPadAction 2,
        /// ValueReachedButCanRestart 12, FullMemory 13 and NoEnd 14. Anything else returns 0. The
        /// same byte 2 means FullMemory for SpyRF but TouchPadAction for the other family.
        /// </summary>
        public static Byte GetEndTypeValue(EnumEndingType inputParam, Int16 deviceTypeId, Boolean isSpyRf = false)
        {
            byte bReturn = 0;

            if (isSpyRf)
            {
                switch ((EnumEndingType)inputParam)
                {
                    case EnumEndingType.NoEnd:
                        bReturn = 1;
                        break;
                    case EnumEndingType.FullMemory:
                        bReturn = 2;
                        break;
                }
            }
            else
            {
                switch ((EnumEndingType)inputParam)
                {
                    case EnumEndingType.Dated:
                        bReturn = 3;
                        break;
                    case EnumEndingType.TouchPadAction:
                        bReturn = 2;
                        break;
                    case EnumEndingType.FullMemory:
                        bReturn = 13;
                        break;
                    case EnumEndingType.NoEnd:
                        bReturn = 14;
                        break;
                    case EnumEndingType.ValueReachedButCanRestart:
                        bReturn = 12;
                        break;
                }

            }
            return bReturn;
        }

        /// <summary>
        /// Récupère l'adresse d'un paramètre par rapport au type de device
        /// </summary>
        /// <param name="inputAdress">Adress d'entrée</param>
        /// <param name="deviceTypeId">Type de l'appereil concerné</param>
        /// <returns>L'adresse correspondante au type et une paramètre ou la valeur 0 si impossible de la trouver</returns>
        public static Int16 GetParamAdress(Int16 inputAdress, Int16 deviceTypeId, Int16 channel, Boolean isSpyRf = true)
        {
            Int16 nReturn = 0;
            // isSpyRf defaults to true. For SpyRF, channel 1 selects the first table and any other
            // channel value selects the second. The shared ids (datalogging, start mode, memory
            // mode, alarm mode, start date) give the same address in both tables, while the alarm
            // ids sit 33 higher for channel 2.
            if (isSpyRf)
            {

                if (channel == 1)
                {
                    // The literals here equal the SpyRF_1_* and shared SpyRF_* constants of this
                    // class, so a change to one must be copied to the other.
                    switch (inputAdress)
                    {
                        case Spy_DataloggingAdress:
                            nReturn = 681;
                            break;
                        case Spy_StartModeAdress:
                            nReturn = 679;
                            break;
                        case Spy_MemoryModeAdress:
                            nReturn = 680;
                            break;                        
                        case Spy_InhibitedAlarmAdress:
                            nReturn = 713;
                            break;
                        case Spy_TempoHighAdress:
                            nReturn = 714;
                            break;
                        case Spy_TempoLowAdress:
                            nReturn = 715;
                            break;
                        case Spy_ValueHighAdress:
                            nReturn = 716;
                            break;
                        case Spy_ValueLowAdress:
                            nReturn = 718;
                            break;
                        case Spy_AlarmModeAdress:
                            nReturn = 684;
                            break;                        
                        case Spy_DateTimeOfStart:
                            nReturn = 685;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Any channel other than 1, including 0 or 3, lands here and gets the channel
                    // 2 addresses.
                    switch (inputAdress)
                    {
                        case Spy_DataloggingAdress:
                            nReturn = 681;
                            break;
                        case Spy_StartModeAdress:
                            nReturn = 679;
                            break;
                        case Spy_MemoryModeAdress:
                            nReturn = 680;
                            break;                      
                        case Spy_InhibitedAlarmAdress:
                            nReturn = 746;
                            break;
                        case Spy_TempoHighAdress:
                            nReturn = 747;
                            break;
                        case Spy_TempoLowAdress:
                            nReturn = 748;
                            break;
                        case Spy_ValueHighAdress:
                            nReturn = 749;
                            break;
                        case Spy_ValueLowAdress:
                            nReturn = 751;
                            break;
                        case Spy_AlarmModeAdress:
                            nReturn = 684;
                            break;                     
                        case Spy_DateTimeOfStart:
                            nReturn = 685;
                            break;
                        default:
                            break;
                    }
                }
            }
                
            else
            {
                // SpyIP: channels 1, 2 and 3 have their own tables, and any other value, including
                // 4 and 0, uses the last one. Each table is the previous one plus 108, so start
                // mode is 878, 986, 1094 and 1202.
                if (channel == (Int16)1)
                {
                    switch (inputAdress)
                    {
                        // Within a SpyIP channel block, relative to start mode: memory +1,
                        // datalogging +2, datalogging in alarm +3, start date +4, end date +10,
                        // start target value +16 and direction +18, end target value +20 and
                        // direction +22, inhibition +24, tempo high +28, tempo low +29, value high
                        // +34, value low +36.
                        case Spy_DataloggingAdress:
                            nReturn = 880;
                            break;
                        case Spy_DataloggingInAlarmAdress:
                            nReturn = 881;
                            break;
                        case Spy_StartModeAdress:
                            nReturn = 878;
                            break;
                        case Spy_MemoryModeAdress:
                            nReturn = 879;
                            break;
                        case Spy_InhibitedAlarmAdress:
                            nReturn = 902;
                            break;
                        case Spy_TempoHighAdress:
                            nReturn = 906;
                            break;
                        case Spy_TempoLowAdress:
                            nReturn = 907;
                            break;
                        case Spy_ValueHighAdress:
                            nReturn = 912;
                            break;
                        case Spy_ValueLowAdress:
                            nReturn = 914;
                            break;
                        case Spy_DateTimeOfStart:
                            nReturn = 882;
                            break;
                        case Spy_DateTimeOfEnd:
                            nReturn = 888;
                            break;
                        case Spy_StartTargetValue:
                            nReturn = 894;
                            break;
                        case Spy_StartTargetDirection:
                            nReturn = 896;
                            break;
                        case Spy_EndTargetValue:
                            nReturn = 898;
                            break;
                        case Spy_EndTargetDirection:
                            nReturn = 900;
                            break;
                        default:
                            break;
                    }
                }
                else if (channel == (Int16)2)
                {
                    switch (inputAdress)
                    {
                        case Spy_DataloggingAdress:
                            nReturn = 988;
                            break;
                        case Spy_DataloggingInAlarmAdress:
                            nReturn = 989;
                            break;
                        case Spy_StartModeAdress:
                            nReturn = 986;
                            break;
                        case Spy_MemoryModeAdress:
                            nReturn = 987;
                            break;
                        case Spy_InhibitedAlarmAdress:
                            nReturn = 1010;
                            break;
                        case Spy_TempoHighAdress:
                            nReturn = 1014;
                            break;
                        case Spy_TempoLowAdress:
                            nReturn = 1015;
                            break;
                        case Spy_ValueHighAdress:
                            nReturn = 1020;
                            break;
                        case Spy_ValueLowAdress:
                            nReturn = 1022;
                            break;
                        case Spy_DateTimeOfStart:
                            nReturn = 990;
                            break;
                        case Spy_DateTimeOfEnd:
                            nReturn = 996;
                            break;
                        case Spy_StartTargetValue:
                            nReturn = 1002;
                            break;
                        case Spy_StartTargetDirection:
                            nReturn = 1004;
                            break;
                        case Spy_EndTargetValue:
                            nReturn = 1006;
                            break;
                        case Spy_EndTargetDirection:
                            nReturn = 1008;
                            break;
                        default:
                            break;
                    }
                }
                else if (channel == (Int16)3)
                {
                    switch (inputAdress)
                    {
                        case Spy_DataloggingAdress:
                            nReturn = 1096;
                            break;
                        case Spy_DataloggingInAlarmAdress:
                            nReturn = 1097;
                            break;
                        case Spy_StartModeAdress:
                            nReturn = 1094;
                            break;
                        case Spy_MemoryModeAdress:
                            nReturn = 1095;
                            break;
                        case Spy_InhibitedAlarmAdress:
                            nReturn = 1118;
                            break;
                        case Spy_TempoHighAdress:
                            nReturn = 1122;
                            break;
                        case Spy_TempoLowAdress:
                            nReturn = 1123;
                            break;
                        case Spy_ValueHighAdress:
                            nReturn = 1128;
                            break;
                        case Spy_ValueLowAdress:
                            nReturn = 1130;
                            break;
                        case Spy_DateTimeOfStart:
                            nReturn = 1098;
                            break;
                        case Spy_DateTimeOfEnd:
                            nReturn = 1104;
                            break;
                        case Spy_StartTargetValue:
                            nReturn = 1110;
                            break;
                        case Spy_StartTargetDirection:
                            nReturn = 1112;
                            break;
                        case Spy_EndTargetValue:
                            nReturn = 1114;
                            break;
                        case Spy_EndTargetDirection:
                            nReturn = 1116;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (inputAdress)
                    {
                        case Spy_DataloggingAdress:
                            nReturn = 1204;
                            break;
                        case Spy_DataloggingInAlarmAdress:
                            nReturn = 1205;
                            break;
                        case Spy_StartModeAdress:
                            nReturn = 1202;
                            break;
                        case Spy_MemoryModeAdress:
                            nReturn = 1203;
                            break;
                        case Spy_InhibitedAlarmAdress:
                            nReturn = 1226;
                            break;
                        case Spy_TempoHighAdress:
                            nReturn = 1230;
                            break;
                        case Spy_TempoLowAdress:
                            nReturn = 1231;
                            break;
                        case Spy_ValueHighAdress:
                            nReturn = 1236;
                            break;
                        case Spy_ValueLowAdress:
                            nReturn = 1238;
                            break;
                        case Spy_DateTimeOfStart:
                            nReturn = 1206;
                            break;
                        case Spy_DateTimeOfEnd:
                            nReturn = 1212;
                            break;
                        case Spy_StartTargetValue:
                            nReturn = 1218;
                            break;
                        case Spy_StartTargetDirection:
                            nReturn = 1220;
                            break;
                        case Spy_EndTargetValue:
                            nReturn = 1222;
                            break;
                        case Spy_EndTargetDirection:
                            nReturn = 1224;
                            break;
                        default:
                            break;
                    }
                }
            }            
            // 0 when no case matched, which includes ids that are valid only in the other family.
            return nReturn;
        }

        /// <summary>
        /// Maps a device type to the prefix byte of its family. Several types share one prefix:
        /// SpyRF_T, SpyRF_MiniGreen and SpyRF_MiniBlack all give 0x10, TC1 and TC2 give 0x50, and
        /// the universal and reference group gives 0x40. A prefix therefore cannot be turned back
        /// into a single type. Types without a case, such as the SpyIP types and SpyRF_Visu, return
        /// 0.
        /// </summary>
        public static byte GetDevicePrefix(Int16 deviceTypeId)
        {           
            byte prefix = 0;
            // Casting an Int16 to the enum accepts any number; an id with no matching member
            // simply reaches the default branch.
            switch ((EnumDeviceType)deviceTypeId)
            {
                case EnumDeviceType.SpyRF_T:
                    prefix = 0x10;
                    break;
                case EnumDeviceType.SpyRF_Tplus:
                    prefix = 0x20;
                    break;
                case EnumDeviceType.SpyRF_TH:
                    prefix = 0x30;
                    break;
                case EnumDeviceType.SpyRF_U1:
                case EnumDeviceType.SpyRF_U2:
                case EnumDeviceType.SpyRF_N1:
                case EnumDeviceType.SpyRF_N2:
                case EnumDeviceType.SpyRF_C1:
                case EnumDeviceType.SpyRF_C2:
                case EnumDeviceType.SpyRF_Ref1:
                case EnumDeviceType.SpyRF_Ref2:
                case EnumDeviceType.SpyRF_RefAir:
                    prefix = 0x40;
                    break;
                case EnumDeviceType.SpyRF_TC1:
                    prefix = 0x50;
                    break;
                case EnumDeviceType.SpyRF_TC2:
                    prefix = 0x50;
                    break;
                case EnumDeviceType.SpyRF_Alarm:
                    prefix = 0x90;
                    break;
                case EnumDeviceType.SpyRF_Relay:
                    prefix = 0x80;
                    break;
                // 0x70 is the lowest value IsPrefixOfModem accepts; that check takes the whole
                // range 0x70 to 0x7F.
                case EnumDeviceType.SpyRF_Modem:
                    prefix = 0x70;
                    break;
                case EnumDeviceType.SpyRF_MiniGreen:
                    prefix = 0x10;
                    break;
                case EnumDeviceType.SpyRF_MiniBlack:
                    prefix = 0x10;
                    break;
                default:
                    break;
            }
            return prefix;
        }

        /// <summary>
        /// Compares raw Int16 ids, so callers must pass EnumDeviceType values cast to Int16; any
        /// other id gives false.
        /// </summary>
        public static Boolean HasDataloggingFor2Channels(Int16 deviceTypeId)
        {
            return (deviceTypeId == (Int16)EnumDeviceType.SpyRF_Tplus ||
                    deviceTypeId == (Int16)EnumDeviceType.SpyRF_TC2 ||
                    deviceTypeId == (Int16)EnumDeviceType.SpyRF_TH ||
                    deviceTypeId == (Int16)EnumDeviceType.SpyRF_N2 ||
                    deviceTypeId == (Int16)EnumDeviceType.SpyRF_C2
                    );

        }


        public static Boolean IsSpyRFWithOnOffonChannel2(Int16 deviceTypeId)
        {
            // SpyRF_U2 is in this list but not in HasDataloggingFor2Channels, while Tplus, N2 and
            // C2 are in that one but not here, so the two checks cannot stand in for each other.
            return (deviceTypeId == (Int16)EnumDeviceType.SpyRF_TC2 ||
                    deviceTypeId == (Int16)EnumDeviceType.SpyRF_TH ||
                    deviceTypeId == (Int16)EnumDeviceType.SpyRF_U2 
                    );

        }

        public static Boolean IsPrefixOfModem(byte prefix)
        {
            // A range check rather than equality: any byte from 0x70 to 0x7F counts, so 0x73
            // returns true and 0x80 false.
            return prefix >= 0x70 && prefix < 0x80;
        }

        public static Boolean IsPrefixOfSpyIp(byte prefix)
        {
            // Only 0xFF matches, and GetDevicePrefix has no case that yields 0xFF.
            return prefix == 0xFF;
        }


        public static Boolean IsPrefixOfSpyRelay(byte prefix)
        {
            // Equality against the prefix GetDevicePrefix gives SpyRF_Relay; the alarm check below
            // does the same with 0x90 for SpyRF_Alarm.
            return prefix == 0x80;
        }

        public static Boolean IsPrefixOfSpyAlarm(byte prefix)
        {
            return prefix == 0x90;
        }

        /// <summary>
        /// Sub-type bytes without a case return EnumDeviceType.Unknown: 0x0A gives SpyRF_U2, while
        /// 0x06 gives Unknown. The modem, relay, alarm, visu and reference-air types are never
        /// produced here.
        /// </summary>
        public static EnumDeviceType GetDeviceTypeForOldSpyRf(byte subTypeId)
        {                       
            EnumDeviceType deviceTypeId = EnumDeviceType.Unknown;

            switch (subTypeId)
            {
                case 0x11:
                    deviceTypeId = EnumDeviceType.SpyRF_MiniBlack;
                    break;
                case 0x15:
                    deviceTypeId = EnumDeviceType.SpyRF_MiniGreen;
                    break;
                case 0x01:
                    deviceTypeId = EnumDeviceType.SpyRF_T;
                    break;
                case 0x02:
                    deviceTypeId = EnumDeviceType.SpyRF_Tplus;
                    break;
                case 0x03:
                    deviceTypeId = EnumDeviceType.SpyRF_TH;
                    break;
                case 0x04:
                    deviceTypeId = EnumDeviceType.SpyRF_U1;
                    break;
                case 0x0A:
                    deviceTypeId = EnumDeviceType.SpyRF_U2;
                    break;
                case 0x12:
                    deviceTypeId = EnumDeviceType.SpyRF_Ref1;
                    break;
                case 0x13:
                    deviceTypeId = EnumDeviceType.SpyRF_Ref2;
                    break;
                case 0x0B:
                    deviceTypeId = EnumDeviceType.SpyRF_N1;
                    break;
                case 0x0C:
                    deviceTypeId = EnumDeviceType.SpyRF_N2;
                    break;
                case 0x0D:
                    deviceTypeId = EnumDeviceType.SpyRF_C1;
                    break;
                case 0x0E:
                    deviceTypeId = EnumDeviceType.SpyRF_C2;
                    break;
                case 0x05:
                    deviceTypeId = EnumDeviceType.SpyRF_TC1;
                    break;
                case 0x0F:
                    deviceTypeId = EnumDeviceType.SpyRF_TC2;
                    break;
            }
            return deviceTypeId;
        }

        /// <summary>
        /// For models 3 to 7 the channel count picks the variant. Exactly 1 gives the
        /// single-channel type, and any other count, 0 included, gives the two-channel type, so
        /// model 4 with 2 channels gives SpyRF_N2. Models 10, 14 and 255 all give SpyRF_Modem, 258
        /// and 516 give the SpyIP types, and any other model gives Unknown.
        /// </summary>
        public static EnumDeviceType GetTypeByModelAndNbChannels(Int16 model, byte nbChannel)
        {            
            var deviceTypeId = EnumDeviceType.Unknown;
            switch (model)
            {
                case 0:
                    deviceTypeId = EnumDeviceType.SpyRF_T;
                    break;
                case 1:
                    deviceTypeId = EnumDeviceType.SpyRF_Tplus;
                    break;
                case 2:
                    deviceTypeId = EnumDeviceType.SpyRF_TH;
                    break;
                case 3:
                    deviceTypeId = (nbChannel == 1 ? EnumDeviceType.SpyRF_U1 : EnumDeviceType.SpyRF_U2);
                    break;
                case 4:
                    deviceTypeId = (nbChannel == 1 ? EnumDeviceType.SpyRF_N1 : EnumDeviceType.SpyRF_N2);
                    break;
                case 5:
                    deviceTypeId = (nbChannel == 1 ? EnumDeviceType.SpyRF_C1 : EnumDeviceType.SpyRF_C2);
                    break;
                case 6:
                    deviceTypeId = (nbChannel == 1 ? EnumDeviceType.SpyRF_TC1 : EnumDeviceType.SpyRF_TC2);
                    break;
                case 7:
                    deviceTypeId = (nbChannel == 1 ? EnumDeviceType.SpyRF_Ref1 : EnumDeviceType.SpyRF_Ref2);
                    break;
                case 8:
                    deviceTypeId = (EnumDeviceType.SpyRF_MiniGreen);
                    break;
                case 9:
                    deviceTypeId = (EnumDeviceType.SpyRF_MiniBlack);
                    break;
                case 10:
                    deviceTypeId = (EnumDeviceType.SpyRF_Modem);
                    break;
                case 11:
                    deviceTypeId = (EnumDeviceType.SpyRF_Relay);
                    break;
                case 12:
                    deviceTypeId = (EnumDeviceType.SpyRF_Visu);
                    break;
                case 13:
                    deviceTypeId = (EnumDeviceType.SpyRF_Alarm);
                    break;
                case 14:
                    deviceTypeId = (EnumDeviceType.SpyRF_Modem);
                    break;
                case 255:
                    deviceTypeId = (EnumDeviceType.SpyRF_Modem); 
                    break;
                case 258:
                    deviceTypeId = (EnumDeviceType.SpyIP_1V); 
                    break;
                case 516:
                    deviceTypeId = (EnumDeviceType.SpyIP_4V);
                    break;
            }
            return deviceTypeId;
        }

        /// <summary>
        /// SpyRF probe-type address: channel 1 gives 708 and any other channel 741, which is
        /// SpyRF_ProbeType_2_Index 176 + 565. The SpyRF helpers below follow the same pattern:
        /// channel 1 gets the first value, and every other channel value, not only 2, gets the
        /// second, 33 higher.
        /// </summary>
        public static Int16 GetProbeTypeAddressByDeviceTypeRfx(byte channelNum)
        {
            var probeTypeAddress = (Int16)708;
            if (channelNum != 1)
            {
                probeTypeAddress = (Int16)741;
            }
            return probeTypeAddress;
        }

        /// <summary>
        /// Same values as SpyRF_Decimal and SpyRF_DecimalV2.
        /// </summary>
        public static Int16 GetDecimalAddressByChannel(byte channelNum)
        {
            var decimalAddress = (Int16)703;
            if (channelNum != 1)
            {
                decimalAddress = (Int16)736;
            }
            return decimalAddress;
        }
        /// <summary>
        /// Returns Int32 rather than Int16, as do the inhibition, threshold-value and
        /// threshold-tempo helpers below. When callers compare the result with the Int16 constants,
        /// the constants are widened to Int32.
        /// </summary>
        public static Int32 GetExtremValueMinAddresForSpyRfx(byte channelNum)
        {
            var address = 711;
            if (channelNum != 1)
            {
                address = 744;
            }
            return address;
        }
        /// <summary>
        /// Same addresses as SpyRF_1_InhibitedAlarmAdress and SpyRF_2_InhibitedAlarmAdress, and as
        /// GetParamAdress returns for Spy_InhibitedAlarmAdress.
        /// </summary>
        public static Int32 GetInhibatenAddresForSpyRfx(byte channelNum)
        {
            var address = 713;
            if (channelNum != 1)
            {
                address = 746;
            }
            return address;
        }

        /// <summary>
        /// isHigh picks the value field and channelNum picks its block: high gives 716 or 749, low
        /// gives 718 or 751, matching the SpyRF ValueHigh and ValueLow address constants.
        /// </summary>
        public static Int32 GetThresholValuedAddresForSpyRfx(bool isHigh, byte channelNum)
        {
            var address = 0;
            
            if (isHigh)
            {
                address = 716;
                if (channelNum != 1)
                {
                    address = 749;
                }
            }
            else
            {
                address = 718;
                if (channelNum != 1)
                {
                    address = 751;
                }                
            }
            return address;
        }

        /// <summary>
        /// Tempo counterpart of the value helper: high gives 714 or 747, low gives 715 or 748, the
        /// SpyRF TempoHigh and TempoLow address constants.
        /// </summary>
        public static Int32 GetThresholdTempoAddresForSpyRfx(bool isHigh, byte channelNum)
        {
            var address = 0;

            if (isHigh)
            {
                address = 714;
                if (channelNum != 1)
                {
                    address = 747;
                }
            }
            else
            {
                address = 715;
                if (channelNum != 1)
                {
                    address = 748;
                }
            }
            return address;
        }



        /// <summary>
        /// Scale and resolution addresses with the same 33 stride: low is 720 or 753, high 722 or
        /// 755, resolution 724 or 757. The resolution pair equals 565 plus
        /// SpyRF_Universal_Resolution_1_Index and _2_Index.
        /// </summary>
        public static Int16 GetHighScaleAddresForSpyRfx(byte channelNum)
        {
            if (channelNum == 1)
            {
                return 722;
            }
            else
            {
                return 755;
            }
        }

        public static Int16 GetLowScaleAddresForSpyRfx(byte channelNum)
        {
            if (channelNum == 1)
            {
                return 720;
            }
            else
            {
                return 753;
            }
        }

        public static Int16 GetResolutionUAddresForSpyRfx(byte channelNum)
        {
            if (channelNum == 1)
            {
                return 724;
            }
            else
            {
                return 757;
            }
        }

        /// <summary>
        /// SpyIP probe-type address with the 108 channel stride: 871, 979 and 1087 for channels 1
        /// to 3, and 1195 for channel 4 or any value outside 1 to 3.
        /// </summary>
        public static Int32 GetProbeTypeAddressByDeviceTypeSpyIp(Int16 deviceTypeId, byte channelNum)
        {            
            if (channelNum == 1)
            {
                return 871;
            }
            else if (channelNum == 2)
            {
                return 979;
            }
            else if (channelNum == 3)
            {
                return 1087;
            }
            else 
            {
                return 1195;
            }
            
        }
        


        //read first part serial 4 bytes
        //read second part serial 8 bytes
        //get the serial
        public static String GetProbeSerialForSpyRf(byte channelNum, Byte[] data)
        {
            // Channel 2 selects the second pair of offsets and every other value the first. Four
            // bytes from the first offset and eight from the second are decoded as ASCII and
            // joined into a 12-character string. ASCII decoding turns bytes above 0x7F into '?',
            // and zero bytes stay in the string as '\0' characters instead of ending it as in
            // GetNameToString. Any exception during the copy or decoding is logged, and the method
            // then returns "?".
            try
            {
                Int16 firstPartAddress = SpyRF1Utils.SpyRF_ProbeChannel_1_Index_1;
                Int16 secondPartAddress = SpyRF1Utils.SpyRF_ProbeChannel_1_Index_2;

                if (channelNum == 2)
                {
                    firstPartAddress = SpyRF1Utils.SpyRF_ProbeChannel_2_Index_1;
                    secondPartAddress = SpyRF1Utils.SpyRF_ProbeChannel_2_Index_2;
                }

                Byte[] dataFirst = new byte[4];
                ByteUtils.memcpy(dataFirst, 0, data, firstPartAddress, 4);

                Byte[] dataSecond = new byte[8];
                ByteUtils.memcpy(dataSecond, 0, data, secondPartAddress, 8);

                char[] charsFirst = Encoding.ASCII.GetChars(dataFirst);
                char[] charsSecond = Encoding.ASCII.GetChars(dataSecond);
                return (new string(charsFirst) + new string(charsSecond));
            }
            catch (Exception ex)
            {
                Logger.Error("Impossible de lire le numéro de la sonde : " + ex.Message);
                Logger.Error(ex.StackTrace);
            }
            return "?";
        }


        /// <summary>
        /// SpyIP version of the probe serial reader: channels 2, 3 and 4 select their own offset
        /// pairs, and any other value, 1 included, uses channel 1. For example, channel 3 reads 4
        /// bytes at 1210 and 8 at 1240. Decoding, logging and the "?" result on failure work as in
        /// GetProbeSerialForSpyRf.
        /// </summary>
        public static String GetProbeSerialForSpyIp(byte channelNum, Byte[] data)
        {
            try
            {
                Int16 firstPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_1_Index_1;
                Int16 secondPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_1_Index_2;

                if (channelNum == 2)
                {
                    firstPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_2_Index_1;
                    secondPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_2_Index_2;
                }
                else if (channelNum == 3)
                {
                    firstPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_3_Index_1;
                    secondPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_3_Index_2;
                }
                else if (channelNum == 4)
                {
                    firstPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_4_Index_1;
                    secondPartAddress = SpyRF1Utils.SpyIP_ProbeChannel_4_Index_2;
                }

                Byte[] dataFirst = new byte[4];
                ByteUtils.memcpy(dataFirst, 0, data, firstPartAddress, 4);

                Byte[] dataSecond = new byte[8];
                ByteUtils.memcpy(dataSecond, 0, data, secondPartAddress, 8);

                char[] charsFirst = Encoding.ASCII.GetChars(dataFirst);
                char[] charsSecond = Encoding.ASCII.GetChars(dataSecond);
                return (new string(charsFirst) + new string(charsSecond));
            }
            catch (Exception ex)
            {
                Logger.Error("Impossible de lire le numéro de la sonde : " + ex.Message);
                Logger.Error(ex.StackTrace);
            }
            return "?";
        }
        public static Int32 GetFirstPartAddressForProbeSerialByDeviceType(Int16 deviceTypeId, byte channelNum)
        {
            // Channel 1 gives 2 * 428 + 2 = 858, and any other channel gives 2 * 492 + 2 = 986.
            return channelNum == 1 ? 2 * 428 + 2 : 2 * 492 + 2;
        }

        /// <summary>
        /// Same six-byte layout and steps as FromDateTimeWithoutSeconds. Seconds are not stored
        /// here either, and GetValueAsDate reads the result back with seconds set to 0.
        /// </summary>
        public static Byte[] FromDateTime(DateTime dt)
        {
            Byte[] dtByte = new Byte[6];
            if (dt != DateTime.MinValue)
            {
                dtByte[0] = ByteUtils.DecToBCD((Byte)dt.Minute);
                dtByte[1] = ByteUtils.DecToBCD((Byte)dt.Hour);
                dtByte[2] = 0x7F;
                dtByte[3] = ByteUtils.DecToBCD((Byte)dt.Day);
                dtByte[4] = ByteUtils.DecToBCD((Byte)dt.Month);
                dtByte[5] = ByteUtils.DecToBCD((Byte)(dt.Year - 2000));
            }
            return dtByte;
        }

        public static String GetSpyIpPrefix()
        {           
            // The same two-character text is returned on every call.
            return "00";
        }

        /// <summary>
        /// Decodes a fixed-size name buffer up to its first terminator. The scan stops at the first
        /// byte below 32 (control bytes, including 0) or equal to 255, and only the bytes before it
        /// are decoded as UTF-8. For bytes 'A', 'B', 0, 'C' the result is "AB". An empty buffer, or
        /// one whose first byte is 255, gives the empty string; with no terminator the whole buffer
        /// is decoded.
        /// </summary>
        public static String GetNameToString(Byte[] value)
        {
            int i;
            int len = value.Length;
            for (i = 0; i < len; i++)
            {
                // Multibyte UTF-8 sequences use bytes of 0x80 and above, so they pass this test,
                // while a 255 byte ends the name.
                if (value[i] < 32 || value[i] == 255)
                {
                    //we have cover the last caracter
                    break;
                }
            }

            //nb characters
            String response = UTF8Encoding.UTF8.GetString(value, 0, i);
            return response;
        }

        /// <summary>
        /// Copies the seven date bytes at offset 285, or 413 for channel 2; any channelNum other
        /// than 2 reads channel 1. The seven-byte length selects the seconds-bearing branch of
        /// GetValueAsDate.
        /// </summary>
        public static Byte[] GetCalibrationDate(byte channelNum, Byte[] data)
        {
            Int16 address = SpyRF1Utils.SpyRF_Calibration_DateTime_1_Index;

            if (channelNum == 2)
            {
                address = SpyRF1Utils.SpyRF_Calibration_DateTime_2_Index;
            }


            Byte[] date = new byte[7];
            ByteUtils.memcpy(date, 0, data, address, 7);
            return date;
        }

        /// <summary>
        /// This reader and the judgement and validity readers below each return a one-byte array
        /// read directly from data at the channel's offset. As in GetCalibrationDate, only
        /// channelNum 2 selects channel 2. An offset past the end of data throws
        /// IndexOutOfRangeException, which is not caught here.
        /// </summary>
        public static Byte[] GetCalibrationType(byte channelNum, Byte[] data)
        {
            Int16 address = SpyRF1Utils.SpyRF_Calibration_MetrologicalType_1_Index;

            if (channelNum == 2)
            {
                address = SpyRF1Utils.SpyRF_Calibration_MetrologicalType_2_Index;
            }
            return new byte[] { data[(int)address] };
        }

        public static Byte[] GetCalibrationJudgement(byte channelNum, Byte[] data)
        {
            Int16 address = SpyRF1Utils.SpyRF_Calibration_Judgement_1_Index;

            if (channelNum == 2)
            {
                address = SpyRF1Utils.SpyRF_Calibration_Judgement_2_Index;
            }
            return new byte[] { data[(int)address] };
        }

        public static Byte[] GetCalibrationValidity(byte channelNum, Byte[] data)
        {
            Int16 address = SpyRF1Utils.SpyRF_Calibration_Validity_1_Index;

            if (channelNum == 2)
            {
                address = SpyRF1Utils.SpyRF_Calibration_Validity_2_Index;
            }
            return new byte[] { data[(int)address] };
        }

        /// <summary>
        /// Unlike the calibration readers above, the test here is channelNum == 1, so any other
        /// value, 0 or 3 included, reads channel 2 at 425. Twelve bytes are copied and then cut at
        /// the first terminator by GetNameToString. Array.Copy throws if data holds fewer than
        /// address + 12 bytes.
        /// </summary>
        public static String GetCalibrationUserName(byte channelNum, Byte[] data)
        {
            Int16 address = (channelNum == 1 ? SpyRF1Utils.SpyRF_Calibration_Responsable_1_Index : SpyRF1Utils.SpyRF_Calibration_Responsable_2_Index);

            Byte[] nameBytes = new byte[12];
            Array.Copy(data, address, nameBytes, 0, 12);
            return SpyRF1Utils.GetNameToString(nameBytes);
        }


        /// <summary>
        /// Same steps as GetCalibrationUserName, using the document offsets 311 and 439.
        /// </summary>
        public static String GetCalibrationDocumentName(byte channelNum, Byte[] data)
        {
            Int16 address = (channelNum == 1 ? SpyRF1Utils.SpyRF_Calibration_Document_1_Index : SpyRF1Utils.SpyRF_Calibration_Document_2_Index);

            Byte[] nameBytes = new byte[12];
            Array.Copy(data, address, nameBytes, 0, 12);
            return SpyRF1Utils.GetNameToString(nameBytes);
        }

        /// <summary>
        /// Reads back the six-byte records that FromDateTime builds, and also seven-byte records.
        /// Six bytes hold minute, hour, an ignored byte, day, month, and year minus 2000, with
        /// seconds set to 0. Seven bytes hold seconds, minute, hour, an ignored byte, day, month,
        /// and year minus 2000. Any other length returns DateTime.MinValue.
        /// </summary>
        public static DateTime GetValueAsDate(Byte[] value)
        {
            DateTime dt = DateTime.MinValue;
            // If the decoded fields form no valid date, the DateTime constructor throws; that
            // exception, like one from a null array, ends here and the method returns
            // DateTime.MinValue.
            try
            {
                if (value.Length == 6)
                {
                    // Index 2 is skipped; it is the byte FromDateTime fills with 0x7F.
                    dt = new DateTime((Int32)ByteUtils.BCDToDec(value[5]) + 2000, (Int32)ByteUtils.BCDToDec(value[4]), (Int32)ByteUtils.BCDToDec(value[3]),
                                    (Int32)ByteUtils.BCDToDec(value[1]), (Int32)ByteUtils.BCDToDec(value[0]), 0);
                }
                else if (value.Length == 7)
                {
                    // In the seven-byte form, seconds come from index 0 and index 3 is the skipped
                    // byte.
                    dt = new DateTime((Int32)ByteUtils.BCDToDec(value[6]) + 2000, (Int32)ByteUtils.BCDToDec(value[5]), (Int32)ByteUtils.BCDToDec(value[4]),
                        (Int32)ByteUtils.BCDToDec(value[2]), (Int32)ByteUtils.BCDToDec(value[1]), (Int32)ByteUtils.BCDToDec(value[0]));
                }
            }
            catch (Exception ex)
            {

            }
            return dt;
        }
    }
}
