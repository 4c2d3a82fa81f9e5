using System;

namespace PeldeLin.Common.Enums.MemoryParam
{
#pragma warning disable CS1591

    /// <summary>
    /// Values start at 1, so a zero-initialized field holds 0, which matches no member and fails
    /// Enum.IsDefined. Keep these values in step with the 0x000N list above.
    /// </summary>
    public enum Enum_Rf_0x235 : byte
    {
        //0x0001 : SpyRFT
        //0x0002 : SpyRFTPlus
        //0x0003 : SpyRFTH
        //0x0004 : SpyRFU-NC
        //0x0005 : SpyRFTC
        //0x0006 : SpyRF-Modem25
        //0x0007 : SpyRF-Modem500
        //0x0008 : SpyRF-Relay
        //0x0009 : SpyRF-Alarm
        SpyRFT = 1,
        SpyRFTPlus = 2,
        SpyRFTH = 3,
        SpyRFUNC = 4,
        SpyRFTC = 5,
        SpyRFModem25 = 6,
        SpyRFModem25500 = 7,
        SpyRFRelay = 8,
        SpyRFAlarm = 9
    }

    /// <summary>
    /// SpyRF - Alerter Conditions
    /// </summary>
    [Flags]
    public enum Enum_Rf_0x256 : byte
    {
        //0x0001: Inactif
        //0x0002 : Absencesonde voie 1
        //0x0004 : Absence sonde voie 2
        //0x0008 : Alarme pile / batterie
        //0x0010 : AlarmeT°
        //0x0020 : Mémoire pleine
        //0x0040 : Défaut table des paramètres
        //0x0080 : Absence de calibration
        Inactif = 1,
        AbsenceSondeVoie1 = 2,
        AbsenceSondeVoie2 = 4,
        AlarmePile = 8,
        AlarmeT = 16,
        MemoirePleine = 32,
        DefautTableDesParametres = 64,
        /// <summary>
        /// The eight members use every bit of the byte, so a status can carry several at once and
        /// must be tested by mask, not by equality. Example: 2 | 8 = 10 means AbsenceSondeVoie1 and
        /// AlarmePile together. No further condition fits without widening the underlying type.
        /// </summary>
        AbsenceDeCalibration = 128
    }

    /// <summary>
    /// 0x0000 : SPYRFT
    /// 0x0001 : SPYRFTPlus
    /// 0x0002 : SPYRFTH
    /// 0x0003 : SPYRFU
    /// 0x0004 : SPYRFN
    /// 0x0005 : SPYRFC
    /// 0x0006 : SPYRFTC
    /// 0x0007 : SPYRFREFERENCE
    /// 0x0008 : MINISPYRFGREEN
    /// 0x0009 : MINISPYRFBlack
    /// 0x000A : SPYRFModem500
    /// 0x000B : SPYRFRelay
    /// 0x000C : SPYRFVisu
    /// 0x000D : SPYRFAlarm
    /// 0x000E : SPYRFModem25
    /// </summary>
    public enum Enum_Rf_0x263 : byte
    {
        /// <summary>
        /// This list is zero-based and ordered differently from Enum_Rf_0x235, so one model maps to
        /// a different number in each: SPYRFTPlus is 1 here, and SpyRFTPlus is 2 there. Convert
        /// between them by name, not by casting the number.
        /// </summary>
        SPYRFT = 0,
        SPYRFTPlus = 1,
        SPYRFTH = 2,
        SPYRFU = 3,
        SPYRFN = 4,
        SPYRFC = 5,
        SPYRFTC = 6,
        SPYRFREFERENCE = 7,
        MINISPYRFGREEN = 8,
        MINISPYRFBlack = 9,
        SPYRFModem500 = 10,
        SPYRFRelay = 11,
        SPYRFVisu = 12,
        SPYRFAlarm = 13,
        SPYRFModem25 = 14
    }

    /// <summary>
    /// SpyRF - RF transmition power
    /// </summary>
    public enum Enum_Rf_0x27D : byte
    {
        //0x0000 : -10dBm
        //0x0001 : -2dBm
        //0x0002 : +6dBm
        //0x0003 : +10dBm
        Moins10dbm = 0,
        /// <summary>
        /// Members are codes 0 to 3, not the power itself; casting Plus10dbm gives 3, not 10.
        /// </summary>
        Moins2dbm = 1,
        Plus6dbm = 2,
        Plus10dbm = 3
    }

    /// <summary>
    /// SpyRF - Upload mode
    /// </summary>
    public enum Enum_Rf_0x27E : byte
    {
        //0x0000 : Maximum
        //0x0001 : Reduit
        Maximum = 0,
        Reduit = 1
    }

    /// <summary>
    /// SpyRF - CRC option
    /// </summary>
    public enum Enum_Rf_0x296 : byte
    {
        //0x0000 : CRC8
        //0x0001 : CRC16
        CRC8 = 0,
        CRC16 = 1
    }

    /// <summary>
    /// SpyRF - ID Virtual length
    /// </summary>
    public enum Enum_Rf_0x297 : byte
    {
        //0x0001 : un octet
        //0x0002 : deux octets
        //0x0003 : trois octets
        //0x0004 : quatre octets
        UnOctet = 1,
        /// <summary>
        /// Each value equals the length in bytes, so TroisOctets casts to 3.
        /// </summary>
        DeuxOctets = 2,
        TroisOctets = 3,
        QuatreOctets = 4
    }

    /// <summary>
    /// SpyRF - Active RF Channel
    /// </summary>
    public enum Enum_Rf_0x298 : byte
    {
        //0x0001 : Canal1
        //0x0002 : Canal2
        //0x0003 : Canal3
        //0x0004 : Canal4
        Canal1 = 1,
        /// <summary>
        /// Channel number and value are the same, from 1 to 4; 0 is not a member.
        /// </summary>
        Canal2 = 2,
        Canal3 = 3,
        Canal4 = 4
    }

    /// <summary>
    /// SpyRF - RF Band
    /// </summary>
    public enum Enum_Rf_0x2A0 : byte
    {
        //0x0000 : F902
        //0x0001 : F902Carto
        //0x0002 : F868Carto
        //0x0003 : F868
        F902 = 0,
        F902Carto = 1,
        F868Carto = 2,
        F868 = 3
    }

    /// <summary>
    /// SpyRF - Work plan mode
    /// </summary>
    public enum Enum_Rf_0x2A5 : byte
    {
        /// <summary>
        /// No member is 0, so the default value is undefined. The same holds for Enum_Rf_0x2A7,
        /// Enum_Rf_0x2A8 and Enum_Rf_0x2AB.
        /// </summary>
        Transport = 1,
        Stockage = 2
    }

    /// <summary>
    /// SpyRF - Measurement Status
    /// </summary>
    public enum Enum_Rf_0x2A6 : byte
    {
        Arret = 0,
        Veille = 1,
        Attente = 2,
        Mesure = 3
    }

    /// <summary>
    /// SpyRF - Startup method
    /// </summary>
    public enum Enum_Rf_0x2A7 : byte
    {
        Immediat = 1,
        BoutonPoussoir = 2,
        Horodate = 3
    }

    /// <summary>
    /// SpyRF - Memory management
    /// </summary>
    public enum Enum_Rf_0x2A8 : byte
    {
        MemoireTournante = 1,
        ArretMemoirePleine = 2
    }

    /// <summary>
    /// SpyRF - Stopping by push button
    /// </summary>
    public enum Enum_Rf_0x2AA : byte
    {
        Non = 0,
        Oui = 1
    }

    /// <summary>
    /// SpyRF - After alarm
    /// </summary>
    public enum Enum_Rf_0x2AB : byte
    {
        Ibstantanee = 1,
        Maintenue = 2
    }

    /// <summary>
    /// SpyRF - Alarm configuration
    /// </summary>
    public enum Enum_Rf_0x2AC : byte
    {
        /// <summary>
        /// Values are bit sums, as the notes show: 3 = 1 + 2, 5 = 4 + 1, 10 = 8 + 2. Compare by
        /// equality. HasFlag(HighAndLow) is false for both pre-alarm members, since 5 &amp; 3 = 1
        /// and 10 &amp; 3 = 2.
        /// </summary>
        HighAndLow = 3,
        WithPreAlarmHigh = 5,// 5=4+1
        WithPreAlarmLow = 10 // 10=8+2
    }

    /// <summary>
    /// SpyRF - Alarm level 2 Filling of memory
    /// </summary>
    public enum Enum_Rf_0x2B3 : byte
    {
        /// <summary>
        /// Unlike Enum_Rf_0x2AA, Oui is 0 and Non is 1 here. Turning a bool into this byte with
        /// true as 1 gives the opposite answer.
        /// </summary>
        Oui = 0,
        Non = 1
    }

    /// <summary>
    /// SpyRF - Unit 1
    /// </summary>
    public enum Enum_Rf_0x2C3 : byte
    {
        Degres = 0,
        Faranheit = 1,
        Humidity = 2,
        MilliVolt = 3,
        MilliAmpere = 4,
        Other = 5

    }

    /// <summary>
    /// SpyRF - Type sonde 1
    /// </summary>
    public enum Enum_Rf_0x2C4 : byte
    {
        /// <summary>
        /// Codes 10 to 17 and 25 to 40 are not members. Enum_Rf_0x2E5 uses the same numbers for
        /// channel 2, and Enum_Rf_0x2C3 and Enum_Rf_0x2E4 share their units the same way; keep each
        /// pair identical.
        /// </summary>
        PasdeSondeConnectee = 0,
        Pile = 1,
        PTCinterne = 2,
        PTCexterne = 3,
        PT100externe = 4,
        PT1000externe = 5,
        a01volt = 6,
        a020mA = 7,
        a420mA = 8,
        ThermocoupleexterneK = 9,

        //Les sondes numériques
        SondeNumT = 18, //Auto via carte
        SondeNumTHBlancheVoieT = 19,
        SondeNumTHBlancheVoieHR = 20,
        SondeTHAmbiantvoieT = 21,
        SondeTHAmbiantvoieHR = 22,
        SondeNumTHMétalVoieT = 23,
        SondeNumTHMétalVoieHR = 24,

        // Spécifique paramétrage par ordi
        Entreecontactsec = 41,
        EntreeComptage = 42,
        EntreeFrequence = 43
    }

    /// <summary>
    /// SpyRF - Asynchronous communication with sondes
    /// </summary>
    public enum Enum_Rf_0x2C9 : byte
    {
        Non = 0,
        Oui = 1
    }

    /// <summary>
    /// SpyRF - Unit channel 2
    /// </summary>
    public enum Enum_Rf_0x2E4 : byte
    {
        Degres = 0,
        Faranheit = 1,
        Humidity = 2,
        MilliVolt = 3,
        MilliAmpere = 4,
        Other = 5
    }

    /// <summary>
    /// SpyRF - Type sonde 2
    /// </summary>
    public enum Enum_Rf_0x2E5 : byte
    {
        PasdeSondeConnectee = 0,
        Pile = 1,
        PTCinterne = 2,
        PTCexterne = 3,
        PT100externe = 4,
        PT1000externe = 5,
        a01volt = 6,
        a020mA = 7,
        a420mA = 8,
        ThermocoupleexterneK = 9,

        //Les sondes numériques
        SondeNumT = 18, //Auto via carte
        SondeNumTHBlancheVoieT = 19,
        SondeNumTHBlancheVoieHR = 20,
        SondeTHAmbiantvoieT = 21,
        SondeTHAmbiantvoieHR = 22,
        SondeNumTHMetalVoieT = 23,//Autres référence que T (23,31,39,47.....)
        SondeNumTHMetalVoieHR = 24,
        // Spécifique paramétrage par ordi
        Entreecontactsec = 41,
        EntreeComptage = 42,
        EntreeFrequence = 43
    }

    /// <summary>
    /// SpyRF - Supervised MINISPYRFBLUE offline mode
    /// </summary>
    public enum Enum_Rf_0x2EA : byte
    {
        Non = 0,
        Oui = 1
    }

    /// <summary>
    /// SpyRF - Commission for verification or calibration 1
    /// </summary>
    public enum Enum_Rf_0x337 : byte
    {
        CalibrageUsineMIVOVEX = 1,
        LaboratoireMetrologieMIVOVEX = 2,
        LogicielMetrologie = 3
    }

    /// <summary>
    /// SpyRF - Conformity of metrological verification 1
    /// </summary>
    public enum Enum_Rf_0x359 : byte
    {
        /// <summary>
        /// Aucun is 2, so the zero default reads as NonConforme rather than as no verification.
        /// </summary>
        NonConforme = 0,
        Conforme = 1,
        Aucun = 2
    }

    /// <summary>
    /// SpyRF - Task of metrological verification 1
    /// </summary>
    public enum Enum_Rf_0x36A : byte
    {
        Etalonnage = 1,
        ConstatDeVerification = 2
    }

    /// <summary>
    /// SpyRF - Commission for verification or calibration 2
    /// </summary>
    public enum Enum_Rf_0x3B7 : byte
    {
        CalibrageUsineMIVOVEX = 1,
        LaboratoireMetrologieMIVOVEX = 2,
        LogicielMetrologie = 3
    }

    /// <summary>
    /// SpyRF - Conformity of metrological verification 2
    /// </summary>
    public enum Enum_Rf_0x3D9 : byte
    {
        NonConforme = 0,
        Conforme = 1,
        Aucun = 2
    }

    /// <summary>
    /// SpyRF - Task of metrological verification 2
    /// </summary>
    public enum Enum_Rf_0x3EA : byte
    {
        Etalonnage = 1,
        ConstatDeVerification = 2
    }

#pragma warning restore CS1591
}
