using System;

namespace PeldeLin.Common.Enums.MemoryParam
{
#pragma warning disable CS1591

    /// <summary>
    /// Device type
    /// </summary>
    public enum Enum_SpyIp_0x2A0 : short
    {
        //0x0101 : NT
        //0x0102 : NTH
        //0x0201 : Distant 1 voie
        //0x0202 : Distant 2 voies
        //0x0203 : Distant 3 voies
        //0x0204 : Distant 4 voies
        //0x0301 : Thermocouple 1 voie
        //0x0302 : Thermocouple 2 voies
        //0x0400 : Module alarme
        NT = 257,
        /// <summary>
        /// Each value packs a family in the high byte and a count in the low byte: 0x0203 = 2 * 256
        /// + 3 = 515 is Distant3Voies. The underlying type is short, so values must stay within
        /// 32767.
        /// </summary>
        NTH = 258,
        Distant1Voie = 513,
        Distant2Voies = 514,
        Distant3Voies = 515,
        Distant4Voies = 516,
        Thermocouple1Voie = 769,
        Thermocouple2Voies = 770,
        ModuleAlarme = 1024
    }

    /// <summary>
    /// SpyIP - Alarm conditions 1
    /// </summary>
    [Flags]
    public enum Enum_SpyIp_0x2AE : int
    {
        /// <summary>
        /// Bits come in groups of four, one bit per channel: sensor fault, measure alarm, memory
        /// full, inactive. Channel n in group g is 1 &lt;&lt; (4 * g + n - 1), so V3AlarmeMesure is
        /// 1 &lt;&lt; (4 + 2) = 0x40. Test members by mask, since several can be set together.
        /// </summary>
        V1DefautCapteur = 0x0001,
        V2DefautCapteur = 0x0002,
        V3DefautCapteur = 0x0004,
        V4DefautCapteur = 0x0008,
        V1AlarmeMesure = 0x0010,
        V2AlarmeMesure = 0x0020,
        V3AlarmeMesure = 0x0040,
        V4AlarmeMesure = 0x0080,
        V1MemoirePleine = 0x0100,
        V2MemoirePleine = 0x0200,
        V3MemoirePleine = 0x0400,
        V4MemoirePleine = 0x0800,
        V1AppareilInactif = 0x1000,
        V2AppareilInactif = 0x2000,
        V3AppareilInactif = 0x4000,
        V4AppareilInactif = 0x8000,
        /// <summary>
        /// From bit 16 on, the flags concern the whole device. The highest,
        /// ErreurCommunictionReseau, is bit 22, so bits 23 to 31 of the int are unused.
        /// </summary>
        AlarmePile = 0x10000,
        AlarmeSecteur = 0x20000,
        AlarmePOE = 0x40000,
        AlarmeSecteurAlarmePOE = 0x80000,
        DéfautTableParametres = 0x100000,
        AbsenceCalibrage = 0x200000,
        ErreurCommunictionReseau = 0x400000,
    }

    /// <summary>
    /// SpyIP - Stopping by push button 1 
    /// </summary>
    public enum Enum_SpyIp_0x314 : byte
    {
        /// <summary>
        /// Arret is 0, so the zero default reads as Arret.
        /// </summary>
        Arret = 0,
        Marche = 1
    }

    /// <summary>
    /// SpyIP - IP address configuration
    /// </summary>
    public enum Enum_SpyIp_0x328 : byte
    {
        /// <summary>
        /// Fixe is 0, so the default is a fixed address.
        /// </summary>
        Fixe = 0,
        DHCP = 1
    }

    /// <summary>
    /// SpyIP - Language
    /// </summary>
    public enum Enum_SpyIp_0x32C : byte
    {
        /// <summary>
        /// Language codes run from 0 to 6 with no gap; Français is the zero default.
        /// </summary>
        Français = 0,
        Anglais = 1,
        Espagnol = 2,
        Italien = 3,
        Allemand = 4,
        Portugais = 5,
        Hollandais = 6
    }

    /// <summary>
    /// SpyIP - Measurement Status 1
    /// </summary>
    public enum Enum_SpyIp_0x365 : byte
    {
        /// <summary>
        /// There is no standby state here, so Attente is 1 and Mesure is 2, whereas Enum_Rf_0x2A6
        /// gives them 2 and 3. SpyRF and SpyIP statuses cannot be cast into each other.
        /// Enum_SpyIp_0x3D1, 0x43D and 0x4A9 repeat this list for status 2 to 4.
        /// </summary>
        Arret = 0,
        Attente = 1,
        Mesure = 2
    }

    /// <summary>
    /// SpyIP - Type Probe 1
    /// </summary>
    public enum Enum_SpyIp_0x367 : byte
    {
        /// <summary>
        /// Probe codes use the same numbers as the SpyRF probe types, such as 18 for SondeNumT and
        /// 41 for the dry-contact input. Each channel's enum lists its own subset, and codes
        /// outside it are not members.
        /// </summary>
        PasdeCapteurConnecte = 0,
        SondeNumT = 18,
        SondeNumTHBlancheVoieT = 19,
        SondeNumMetalVoieT = 23,
        EntreeContactSec = 41,
        EntreeComptage = 42,
        EntreeFrequence = 43
    }

    /// <summary>
    /// SpyIP - Unit 1 
    /// </summary>
    public enum Enum_SpyIp_0x369 : byte
    {
        Degres = 0,
        Faranheit = 1,
        Humidity = 2,
        MilliVolt = 3,
        MilliAmpere = 4,
        Other = 5
    }

    /// <summary>
    /// SpyIP - Startup 1 
    /// </summary>
    public enum Enum_SpyIp_0x36E : byte
    {
        /// <summary>
        /// Codes 2, 3 and 12 name the same trigger as in the matching stop enum. Codes 4 to 11
        /// appear only in the startup lists for entries 3 and 4.
        /// </summary>
        Immediat = 1,
        ActionDalleTactile = 2,
        Horodate = 3,
        ParValeurCibleAtteinte = 12
    }

    /// <summary>
    /// SpyIP - Stop modes 1
    /// </summary>
    public enum Enum_SpyIp_0x36F : byte
    {
        /// <summary>
        /// No member is 0 or 1, so the default value is undefined; 13 and 14 exist only as stop
        /// modes.
        /// </summary>
        ArretDalleTactile = 2,
        ArretHorodate = 3,
        ArretValeurCibleAtteinte = 12,
        ArretMemoirePleine = 13,
        PasDarret = 14
    }

    /// <summary>
    /// SpyIP - Triggering arrow
    /// </summary>
    public enum Enum_SpyIp_0x380 : byte
    {
        /// <summary>
        /// Montant is 0, so the default edge is rising.
        /// </summary>
        Montant = 0,
        Descendant = 1
    }

    /// <summary>
    /// SpyIP - Last arrow
    /// </summary>
    public enum Enum_SpyIp_0x384 : byte
    {
        Montant = 0,
        Descendant = 1
    }

    /// <summary>
    /// SpyIP - Activate alarm output
    /// </summary>
    public enum Enum_SpyIp_0x386 : byte
    {
        Non = 0,
        Oui = 1
    }

    /// <summary>
    /// SpyIP - After alarm 1
    /// </summary>
    public enum Enum_SpyIp_0x387 : byte
    {
        /// <summary>
        /// No member is 0, so the default value is undefined.
        /// </summary>
        Instantanee = 1,
        Maintenue = 2
    }

    /// <summary>
    /// SpyIP - Alarm SMS transmission mode
    /// </summary>
    public enum Enum_SpyIp_0x389 : byte
    {
        Locale = 0,
        LocaleReseau = 1
    }

    /// <summary>
    /// SpyIP - Configuration of probe 1
    /// </summary>
    public enum Enum_SpyIp_0x39A : byte
    {
        Inactive = 0,
        Active = 1
    }

    /// <summary>
    /// SpyIP - Calibration of the probe 1
    /// </summary>
    public enum Enum_SpyIp_0x39B : byte
    {
        /// <summary>
        /// AvecCSF is 0, so a zero-initialized value means with CSF.
        /// </summary>
        AvecCSF = 0,
        SansCSF = 1
    }

    /// <summary>
    /// SpyIP - Measurement Status 2
    /// </summary>
    public enum Enum_SpyIp_0x3D1 : byte
    {
        Arret = 0,
        Attente = 1,
        Mesure = 2
    }

    /// <summary>
    /// SpyIP - Type Probe 2
    /// </summary>
    public enum Enum_SpyIp_0x3D3 : byte
    {
        /// <summary>
        /// The lists for entries 2 and 4 carry the HR codes 20 and 24; entry 3 carries 19 instead.
        /// </summary>
        PasdeCapteurConnecte = 0,
        PT100externe = 4,
        a01Volts = 6,
        a020mA = 7,
        a420mA = 8,
        SondeNumT = 18,
        SondeNumTHBlancheVoieHR = 20,
        SondeNumMetalVoieT = 23,
        SondeNumTHMetalVoieHR = 24,
        EntreeContactSec = 41,
        EntreeComptage = 42,
        EntreeFréquence = 43
    }

    /// <summary>
    /// SpyIP - Unit 2 
    /// </summary>
    public enum Enum_SpyIp_0x3D5 : byte
    {
        Degres = 0,
        Faranheit = 1,
        Humidity = 2,
        MilliVolt = 3,
        MilliAmpere = 4,
        Other = 5
    }

    /// <summary>
    /// SpyIP - Startup 2
    /// </summary>
    public enum Enum_SpyIp_0x3DA : byte
    {
        Immediat = 1,
        ActionDalleTactile = 2,
        Horodate = 3,
        ParValeurCibleAtteinte = 12
    }

    /// <summary>
    /// SpyIP - Stop modes 2
    /// </summary>
    public enum Enum_SpyIp_0x3DB : byte
    {
        ArretDalleTactile = 2,
        ArretHorodate = 3,
        ArretValeurCibleAtteinte = 12,
        ArretMemoirePleine = 13,
        PasDarret = 14
    }

    /// <summary>
    /// SpyIP - Triggering arrow
    /// </summary>
    public enum Enum_SpyIp_0x3EC : byte
    {
        Montant = 0,
        Descendant = 1
    }

    /// <summary>
    /// SpyIP - Last arrow
    /// </summary>
    public enum Enum_SpyIp_0x3F0 : byte
    {
        Montant = 0,
        Descendant = 1
    }

    /// <summary>
    /// SpyIP - Activate alarm output
    /// </summary>
    public enum Enum_SpyIp_0x3F2 : byte
    {
        Non = 0,
        Oui = 1
    }

    /// <summary>
    /// SpyIP - After alarm 2
    /// </summary>
    public enum Enum_SpyIp_0x3F3 : byte
    {
        Instantanee = 1,
        Maintenue = 2
    }

    /// <summary>
    /// SpyIP - Alarm SMS transmission mode
    /// </summary>
    public enum Enum_SpyIp_0x3F5 : byte
    {
        Locale = 0,
        LocaleReseau = 1
    }

    /// <summary>
    /// SpyIP - Configuration of probe 2
    /// </summary>
    public enum Enum_SpyIp_0x406 : byte
    {
        Inactive = 0,
        Active = 1
    }

    /// <summary>
    /// SpyIP - Calibration of the probe 2 
    /// </summary>
    public enum Enum_SpyIp_0x407 : byte
    {
        AvecCSF = 0,
        SansCSF = 1
    }

    /// <summary>
    /// SpyIP - Measurement Status 3
    /// </summary>
    public enum Enum_SpyIp_0x43D : byte
    {
        Arret = 0,
        Attente = 1,
        Mesure = 2
    }

    /// <summary>
    /// SpyIP - Type Probe 3
    /// </summary>
    public enum Enum_SpyIp_0x43F : byte
    {
        PasdeCapteurconnecte = 0,
        PT100externe = 4,
        a01Volts = 6,
        a020mA = 7,
        a420mA = 8,
        SondeNumT = 18,
        SondeNumTHBlancheVoieT = 19,
        SondeNumMetalVoieT = 23,
        Entreecontactsec = 41,
        EntreeComptage = 42,
        EntreeFrequence = 43
    }

    /// <summary>
    /// SpyIP - Unit 3 
    /// </summary>
    public enum Enum_SpyIp_0x441 : byte
    {
        Degres = 0,
        Faranheit = 1,
        Humidity = 2,
        MilliVolt = 3,
        MilliAmpere = 4,
        Other = 5,
    }

    /// <summary>
    /// SpyIP - Startup 3
    /// </summary>
    public enum Enum_SpyIp_0x446 : byte
    {
        Immediat = 1,
        ActionDalleTactile = 2,
        Horodate = 3,
        /// <summary>
        /// Codes 4 to 11 pair each input channel with a level: high is 2 + 2 * n and low is 3 + 2 *
        /// n, so channel 3 low is 3 + 6 = 9.
        /// </summary>
        ParEntreeTORV1iveauHaut = 4,
        ParEntreeTORV1niveaubas = 5,
        ParEntreeTORV2niveauhaut = 6,
        ParEntreeTORV2niveaubas = 7,
        ParEntreeTORV3niveauhaut = 8,
        ParEntreeTORV3niveaubas = 9,
        ParEntreeTORV4niveauhaut = 10,
        ParEntreeTORV4niveaubas = 11,
        ParValeurCibleAtteinte = 12,
    }

    /// <summary>
    /// SpyIP - Stop modes 3 
    /// </summary>
    public enum Enum_SpyIp_0x447 : byte
    {
        ArretDalleTactile = 2,
        ArretHorodate = 3,
        ArretValeurCibleAtteinte = 12,
        ArretMemoirePleine = 13,
        PasDarret = 14,
    }

    /// <summary>
    /// SpyIP - Triggering arrow
    /// </summary>
    public enum Enum_SpyIp_0x458 : byte
    {
        Montant = 0,
        Descendant = 1,
    }

    /// <summary>
    /// SpyIP - Last arrow
    /// </summary>
    public enum Enum_SpyIp_0x45C : byte
    {
        Montant = 0,
        Descendant = 1,
    }

    /// <summary>
    /// SpyIP - Activate alarm output
    /// </summary>
    public enum Enum_SpyIp_0x45E : byte
    {
        Non = 0,
        Oui = 1,
    }

    /// <summary>
    /// SpyIP - After alarm
    /// </summary>
    public enum Enum_SpyIp_0x45F : byte
    {
        Instantanee = 1,
        Maintenue = 2,
    }

    /// <summary>
    /// SpyIP - Alarm SMS transmission mode
    /// </summary>
    public enum Enum_SpyIp_0x461 : byte
    {
        Locale = 0,
        LocaleReseau = 1
    }

    /// <summary>
    /// SpyIP - Configuration of probe 3
    /// </summary>
    public enum Enum_SpyIp_0x472 : byte
    {
        Inactive = 0,
        Active = 1,
    }

    /// <summary>
    /// SpyIP - Calibration of the probe 3
    /// </summary>
    public enum Enum_SpyIp_0x473 : byte
    {
        AvecCSF = 0,
        SansCSF = 1,
    }

    /// <summary>
    /// SpyIP - Measurement Status 4
    /// </summary>
    public enum Enum_SpyIp_0x4A9 : byte
    {
        Arret = 0,
        Attente = 1,
        Mesure = 2
    }

    /// <summary>
    /// SpyIP - Type Probe 4
    /// </summary>
    public enum Enum_SpyIp_0x4AB : byte
    {
        PasdeCapteurConnecte = 0,
        PT100externe = 4,
        a01Volts = 6,
        a020mA = 7,
        a420mA = 8,
        SondeNumT = 18,
        SondeNumTHBlancheVoieHR = 20,
        SondeNumMetalVoieT = 23,
        SondeNumTHMetalVoieHR = 24,
        Entreecontactsec = 41,
        EntreeComptage = 42,
        EntreeFréquence = 43
    }

    /// <summary>
    /// SpyIP - Unit 4 
    /// </summary>
    public enum Enum_SpyIp_0x4AD : byte
    {
        Degres = 0,
        Faranheit = 1,
        Humidity = 2,
        MilliVolt = 3,
        MilliAmpere = 4,
        Other = 5
    }

    /// <summary>
    /// SpyIP - Startup 4
    /// </summary>
    public enum Enum_SpyIp_0x4B2 : byte
    {
        Immediat = 1,
        ActionDalleTactile = 2,
        Horodate = 3,
        ParEntreeTORV1iveauHaut = 4,
        ParEntreeTORV1niveaubas = 5,
        ParEntreeTORV2niveauhaut = 6,
        ParEntreeTORV2niveaubas = 7,
        ParEntreeTORV3niveauhaut = 8,
        ParEntreeTORV3niveaubas = 9,
        ParEntreeTORV4niveauhaut = 10,
        ParEntreeTORV4niveaubas = 11,
        ParValeurCibleAtteinte = 12,
    }

    /// <summary>
    /// SpyIP - Stop modes 4 
    /// </summary>
    public enum Enum_SpyIp_0x4B3 : byte
    {
        ArretDalleTactile = 2,
        ArretHorodate = 3,
        ArretValeurCibleAtteinte = 12,
        ArretMemoirePleine = 13,
        PasDarret = 14
    }

    /// <summary>
    /// SpyIP - Triggering arrow
    /// </summary>
    public enum Enum_SpyIp_0x4C4 : byte
    {
        Montant = 0,
        Descendant = 1
    }

    /// <summary>
    /// SpyIP - Last arrow
    /// </summary>
    public enum Enum_SpyIp_0x4C8 : byte
    {
        Montant = 0,
        Descendant = 1
    }

    /// <summary>
    /// SpyIP - Activate alarm output
    /// </summary>
    public enum Enum_SpyIp_0x4CA : byte
    {
        Non = 0,
        Oui = 1,
    }

    /// <summary>
    /// SpyIP - After alarm
    /// </summary>
    public enum Enum_SpyIp_0x4CB : byte
    {
        Instantanee = 1,
        Maintenue = 2,
    }

    /// <summary>
    /// SpyIP - Alarm SMS transmission mode
    /// </summary>
    public enum Enum_SpyIp_0x4CD : byte
    {
        Locale = 0,
        LocaleReseau = 1
    }

    /// <summary>
    /// SpyIP - Configuration of probe 4
    /// </summary>
    public enum Enum_SpyIp_0x4DE : byte
    {
        Inactive = 0,
        Active = 1,
    }

    /// <summary>
    /// SpyIP - Calibration of the probe 4
    /// </summary>
    public enum Enum_SpyIp_0x4DF : byte
    {
        AvecCSF = 0,
        SansCSF = 1,
    }

    /// <summary>
    /// SpyIP - Commission for verification or calibration 1
    /// </summary>
    public enum Enum_SpyIp_0x637 : byte
    {
        /// <summary>
        /// Here Aucun is 0, but in the conformity enums Aucun is 2 and 0 means NonConforme. The
        /// zero default therefore means different things across the three enums.
        /// </summary>
        Aucun = 0,
        ServiceProductionMIVOVEX = 1,
        ServiceClientMIVOVEX = 2,
        LogicielMetrologie = 3,
    }

    /// <summary>
    /// SpyIP - Conformity of metrological verification 1
    /// </summary>
    public enum Enum_SpyIp_0x659 : byte
    {
        /// <summary>
        /// A zero-initialized conformity reads as NonConforme; no verification must be written as 2
        /// explicitly.
        /// </summary>
        NonConforme = 0,
        Conforme = 1,
        Aucun = 2,
    }

    /// <summary>
    /// SpyIP - Task of metrological verification 1
    /// </summary>
    public enum Enum_SpyIp_0x66A : byte
    {
        Aucun = 0,
        Etalonnage = 1,
        ConstatVerification = 2,
    }

    /// <summary>
    /// SpyIP - Commission for verification or calibration 2
    /// </summary>
    public enum Enum_SpyIp_0x6B7 : byte
    {
        Aucun = 0,
        ServiceProductionMIVOVEX = 1,
        ServiceClientMIVOVEX = 2,
        LogicielMetrologie = 3,
    }

    /// <summary>
    /// SpyIP - Conformity of metrological verification 2
    /// </summary>
    public enum Enum_SpyIp_0x6D9 : byte
    {
        NonConforme = 0,
        Conforme = 1,
        Aucun = 2,
    }

    /// <summary>
    /// SpyIP - Task of metrological verification 2
    /// </summary>
    public enum Enum_SpyIp_0x6EA : byte
    {
        Aucun = 0,
        Etalonnage = 1,
        ConstatVerification = 2,
    }

    /// <summary>
    /// SpyIP - Commission for verification or calibration 3
    /// </summary>
    public enum Enum_SpyIp_0x737 : byte
    {
        Aucun = 0,
        ServiceProductionMIVOVEX = 1,
        ServiceClientMIVOVEX = 2,
        LogicielMetrologie = 3,
    }

    /// <summary>
    /// SpyIP - Conformity of metrological verification 3
    /// </summary>
    public enum Enum_SpyIp_0x759 : byte
    {
        NonConforme = 0,
        Conforme = 1,
        Aucun = 2,
    }

    /// <summary>
    /// SpyIP - Task of metrological verification 3
    /// </summary>
    public enum Enum_SpyIp_0x76A : byte
    {
        Aucun = 0,
        Etalonnage = 1,
        ConstatVerification = 2,
    }

    /// <summary>
    /// SpyIP - Commission for verification or calibration 4
    /// </summary>
    public enum Enum_SpyIp_0x7B7 : byte
    {
        Aucun = 0,
        ServiceProductionMIVOVEX = 1,
        ServiceClientMIVOVEX = 2,
        LogicielMetrologie = 3,
    }

    /// <summary>
    /// SpyIP - Conformity of metrological verification 4
    /// </summary>
    public enum Enum_SpyIp_0x7D9 : byte
    {
        NonConforme = 0,
        Conforme = 1,
        Aucun = 2,
    }

    /// <summary>
    /// SpyIP - Task of metrological verification 4
    /// </summary>
    public enum Enum_SpyIp_0x7EA : byte
    {
        Aucun = 0,
        Etalonnage = 1,
        ConstatVerification = 2,
    }

#pragma warning restore CS1591
}
