
/*
 * Lists device models on a short because the values go past the byte limit. The bands are SpyRF
 * 1–55, SpyIP 56–57, AccessPoint 99, NanoSpy 201–255, LoRaSpy 300–600 and Labguard 1001–1011, and
 * each band leaves gaps between models.
 */
namespace PeldeLin.Common.Enums
{
    [NotI18n]
    public enum EnumDeviceType : short
    {
        Unknown = 0,
        SpyRF_T = 1,
        SpyRF_Tplus = 2,
        SpyRF_TH = 3,
        SpyRF_U1 = 4,
        SpyRF_U2 = 5,
        SpyRF_N1 = 6,
        SpyRF_N2 = 7,
        SpyRF_C1 = 8,
        SpyRF_C2 = 9,
        SpyRF_TC1 = 10,
        SpyRF_TC2 = 11,
        SpyRF_Ref1 = 12,
        SpyRF_Ref2 = 13,
        SpyRF_RefAir = 14,
        SpyRF_MiniBlack = 15,
        SpyRF_MiniGreen = 16,
        /// <summary>
        /// The SpyRF numbers jump from 16 to 50, then resume at 53 to 55 after the unassigned 51
        /// and 52.
        /// </summary>
        SpyRF_Visu = 50,
        SpyRF_Relay = 53,
        SpyRF_Alarm = 54,
        SpyRF_Modem = 55,

        SpyIP_4V = 56,
        SpyIP_1V = 57,

        AccessPoint = 99,

        NanoSpy_T1 = 201,
        NanoSpy_T2 = 205,
        NanoSpy_T2_I = 206,
        NanoSpy_T3p = 210,
        NanoSpy_T3m = 211,
        NanoSpy_Ref = 212,
        NanoSpy_ModBus = 213,
        NanoSpy_BC = 214,
        NanoSpy_D = 215,
        NanoSpy_U = 219,
        NanoSpy_TH = 220,
        NanoSpy_Twin = 221,
        NanoSpy_Bridge = 222,

        /// <summary>
        /// These two take the top of the NanoSpy band at 254 and 255, well above NanoSpy_Bridge at
        /// 222.
        /// </summary>
        NanoSpy_RelayAlarm = 254,
        NanoSpy_Modem = 255,


        LoRaSpy_T0 = 300,
        LoRaSpy_T1 = 305,
        LoRaSpy_T2 = 310,
        LoRaSpy_T2_I = 311,
        LoRaSpy_T3m = 320,
        LoRaSpy_T4 = 325,
        LoRaSpy_Ref = 328,
        LoRaSpy_TH1 = 330,
        LoRaSpy_D = 340,
        LoRaSpy_TC = 345,
        LoRaSpy_U = 350,
        LoRaSpy_Temp = 360,
        LoRaSpy_TempES = 361,
        LoRaSpy_TempPlus = 362,

        LoRaSpy_ModBus = 370,

        /// <summary>
        /// From 455 the LoRaSpy names run without gaps to 459 and then jump to 600.
        /// </summary>
        LoRaSpy_Gateway = 455,
        LoRaSpy_Objenious = 456,
        LoRaSpy_Proximus = 457,


        LoRaSpy_SwissCom = 458,


        LoRaSpy_Kpn = 459,

        LoRaSpy_Orange = 600,

        /// <summary>
        /// The Labguard models start at 1001, and 1005 to 1009 have no member before the MobiGuard
        /// entries at 1010 and 1011.
        /// </summary>
        Labguard_AccessPoint = 1001,
        Labguard_Receiver = 1002,
        Labguard_TransmitterEthernet = 1003,
        Labguard_TransmitterRadio = 1004,
        Labguard_MobiGuard_T = 1010,
        Labguard_MobiGuard_TH = 1011

    }
}
