using PeldeLin.Common.Enums;
using System;

namespace PeldeLin.Common.Protocol.SW2P
{
    /// <summary>
    /// Utilisation typique
    /// webClient >> serverWeb  (web api en http)
    /// serverWeb >> SouscriptionMessage (mis en queue sur azure ou zeromq)
    /// serverTcp >> CONNEXION (ouvre connexion)
    /// serverTcp >> SOUSCRIPTION (souscrit pour un AP ou NanoSpy)
    /// serverTcp >> COMMAND (envoyé vers AP / NanoSpy)
    /// Nano >> COMMAND_RESULT_RESPONSE (1er octet du parametre)
    /// AP >> COMMAND_RESULT_RESPONSE (2 premiers octets du parametre)
    /// AP >> MESURE (mesure parvenue à l'AP)
    /// AP >> ALARM (alarme parvenue à l'AP)
    /// serverTcp >> MESURE (vers tous les clients souscripts)
    /// serverTcp >> ALARM (vers tous les clients souscripts)
    /// </summary>
    [NotI18n]
    public enum EnumType : byte
    {
        /// <summary>
        /// Pas utilisé
        /// </summary>
        Forbidden =0,

        /// <summary>
        /// Connexion d'un AP ou d'un Nano vers le Tcp Server
        /// </summary>
        Connection = 0x01,

        /// <summary>
        /// Désirer souscrire à des évènements (on accepte la souscription, et renvoie un ack à la souscription ET encore un ack au temps donné par le laps de temps)
        /// </summary>
        Subscription = 0x02,

        /// <summary>
        /// Envoi d'une commande vers l'AP. C'est l'AP qui envoit le result_command
        /// </summary>
        Command = 0x03,

        /// <summary>
        /// RESPONSE envoyé par l'AP en réponse d'une COMMAND, avec le meme ID de la command ou bien des sous trames
        /// </summary>
        CommandResult = 0x04,

        /// <summary>
        /// Mesure effectuée par un AP / NanoSpy
        /// </summary>
        Measure = 0x05,

        /// <summary>
        /// pas utilisé
        /// </summary>
        Alarm = 0x06,

        /// <summary>
        /// message d'information à destination de S4 dans le cadre du projet Dratevo
        /// </summary>
        Message = 0x07,

        /// <summary>
        /// Commande spécifique à la gateway LoRa sur le port IP d'écoute
        /// </summary>
        CommandGatewayLoRa = 0x08,

        /// <summary>
        /// maintenance (nouveau snooze...)
        /// </summary>
        Maintenance = 0x09,

        /// <summary>
        /// Command Ack (JobCenterX[...] >>  SW2P ...  >> API ... >> Portail)
        /// </summary>
        Ack = 0x0A,

        /// <summary>
        /// WebHook. Voir GetEnumSubTypeWebHook
        /// </summary>
        WebHook = 0x0B,

        /// <summary>
        /// Evènement Spécifique à un client. Voir GetEnumSubTypeSpecific
        /// </summary>
        Specific = 0x0C,

        /// <summary>
        /// Autre type
        /// </summary>
        Free2 = 0x0D,

        /// <summary>
        /// Autre type
        /// </summary>
        Free3 = 0x0E,

        /// <summary>
        /// Les messages groupés
        /// </summary>
        GroupedMessages = 0x0F,

        // Demande d'infos venant du site web  (ne sera pas enregistré comme message)
        /// <summary>
        /// Informations demandées
        /// </summary>
        InformationRequest = 128,

        // Attention : S2W intercepte certains messages : voir ServerToWebCallback.Callback
        // Donc ne pas modifier la ligne suivante sans modifier  S2W
        /// <summary>
        /// Informations demandées
        /// </summary>
        InformationResponse = 129,

        //Dernier type autorisé pour technique
        Free_LastTechnicalMessage = 143,
    }

    public enum EnumVersion : byte
    {
        /// <summary>
        /// Version par défaut du protocol
        /// Version envoyé par les v1.
        /// </summary>
        Default = 0,
        V1 = 1,
        V2 = 2,
        V3 = 3,
        V4 = 4,
        V5 = 5,
        V6 = 6,
        V7 = 7
    }

    /// <summary>
    /// Sous type des PayLoad en type Connection SubType
    /// - 1 : Nouvelle Connection  
    /// - 2 : Ack
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeConnection : byte
    {
        NewConnection = 0x01,
        Ack = 0x02,
        Ping = 0x09,
    }

    /// <summary>
    /// Sous type des infos demandées
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeInformationRequest : byte
    {
        ClientsByType = 1,
        OneClientInfo = 2,
        QueuesInfo = 3,
    }

    /// <summary>
    /// Sous type des messages groupés
    /// </summary>
    public enum EnumSubTypeGroupedMessages : byte
    {
        AccessPointDalrilin = 1,
        Labguard = 2,
        NanoSpy = 3,
        LoRaSpyGateway = 4,
        LoRaSpyObjenious = 5,
        LoRaSpyOther = 6,
        Cascading = 20,
        NotGrouped = 50
    }

    /// <summary>
    /// Sous type des PayLoad en type Subscription SubType
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeSubscription : byte
    {
        NewSubscription = 0x01,
        Ack = 0x02,
        StopAll = 0x10,
        ActivateAll = 0x11
    }

    /// <summary>
    /// Sous type des PayLoad en type Command SubType
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeCommand : byte
    {
        Unknown= 0,
        AccessPoint_EmptyingSpy = 0x01,
        AccessPoint_EmptyingAccessPoint = 0x02,
        AccessPoint_ReadConfig = 0x03,
        AccessPoint_WriteConfig = 0x04,
        AccessPoint_ListOfModems = 0x05,
        AccessPoint_ListOfSpy = 0x06,
        AccessPoint_Acknowledgement = 0x07,
        AccessPoint_CancelCommand = 0x08,
        AccessPoint_UpdateCommand = 0x09,
        AccessPoint_ReadLastMeasure = 0x0A,
        AccessPoint_AddScheduledTask = 0x0B,
        AccessPoint_CreateSpyRF = 0x0C,
        AccessPoint_CreateSpyIP = 0x0E,
        AccessPoint_DeleteSpy = 0x0F,
        AccessPoint_InstallWizzardOn = 0x10,
        AccessPoint_InstallWizzardOff = 0x11,
        AccessPoint_AlarmOnOff = 0x12,
        AccessPoint_Snooze = 0x13,
        AccessPoint_Inhibition = 0x14,
        AccessPoint_ChangeModem = 0x15,
        AccessPoint_ReadSirFile = 0x16,

        NanoSpyCommand = 0x20,
        ModemNanoSpyReadMemoryFlash = 0x21,
        ModemNanoSpyReset = 0x23,
        ModemNanoSpyBuzzer = 0x24,
        ModemNanoSpyDryContact = 0x25,
        ModemNanoSpyLED = 0x26,
        ModemNanoSpyReadMemoryEeprom = 0x27,
        ModemNanoSpyWriteMemoryEeprom = 0x28,
        ModemNanoSpyCancelCommand = 0x29,
        ModemNanoSpyPacketSoftRecorder = 0x30,
        ModemNanoSpyInstallNewVersionRecorder = 0x31,
        ModemNanoSpyPacketSoftLink = 0x32,
        ModemNanoSpyInstallNewVersionLink = 0x33,
        ModemNanoSpyPacketSoftAlarm = 0x34,
        ModemNanoSpyInstallNewVersionAlarm = 0x35,
        ModemNanoSpyCopySoftLinkAlarm = 0x36,
        ModemNanoSpyState = 0x40,
        ModemNanoSpyTestMode = 0x41,
        BridgdeNanoSpyAddRemoveSerial = 0x42,

        RelayAlarmCommand = 0x50,

        LabguardSetProbeConfig = 0x61,
        LabguardSetTransmitterConfig = 0x62,
        LabguardGetTransmitterConfig = 0x63,
        LabguardGetVersion = 0x64,
        LabguardGetTransmitterStatus = 0x65,
        LabguardGetTransmitterEvent = 0x66,
        LabguardGetProbeManufacturingStatus = 0x67,
        LabguardGetProbeEvents = 0x68,
        LabguardGetCertificate = 0x69,
        LabguardGetCertificate2 = 0x6A,
        LabguardGetProbeConfig = 0x6B,
        LabguardTriggerEvent = 0x6C,
        LabguardGetReceiverConfig = 0x6D,
        LabguardSetReceiverConfig = 0x6E,
        LabguardSetProbeRelay = 0x6F,
        LabguardGetManualMeasurement = 0x70,
        LabguardRequestFindReceiver = 0x71,
        LabguardResetLogs = 0x72,
        LabguardGetProbeMeasurements = 0x73,

        // Mais c'est nouveaux
        LabguardSetCalibrationCertificate = 0x74,
        LabguardSetAjustageCertificate = 0x75,

        LoRaSpyObjeniousCommand = 0xA0,
        LoRaSpyGatewayCommand = 0xA1,
        LoRaSpyOrangeCommand = 0xA2,

        START_COMMAND_FOR_SERVEUR=0xF0, //  (commande ne partant pas vers le client) 
        NewCommandToDispatch=0xFA, //  (commande ne partant pas vers le client) 
        InfoNanoSpyConnected=0xFB, //  Ip et numero de serie de la liaison active du nanoSpy (Envoi d'un USW2MSG à lui même)
        InfoLoRaSpyConnected=0xFC, //  Ip et numero de serie du capteur LoRaSpy (Envoi d'un USW2MSG à lui même)
    }

    [NotI18n]
    public enum EnumSubTypeCommandGateway : byte
    {
        Unknown = 0,
        NewCommand = 0x01,
        CancelCommand = 0xF0, // Envoi de l'identifiant de commande en clair
        CancelAllCommands = 0xF1, // Envoi de 0 pour tout annuler
    }

    /// <summary>
    /// Pour SubType Payload = Command, sous type RESPONSE des différentes couches de l'appareil visé
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeCommandResult : byte
    {
        Ack = 0x01,
        Progress = 0x02,

        NanoSpy_ResponseFromModem = 0x20,
        NanoLink_AckSoftPacket = 0x03,
        NanoLink_ReadMemoryFlash = 0x21,
        NanoLink_ReadMemoryEeprom = 0x27,
        NanoLink_ReadState = 0x35,

        NanoAlarm_ResponseFromModem = 0x50,

        LoraSpyGatewayReadMeasureFromTo = 0x60,
        LoraSpyObjeniousReadMeasureFromTo = 0x61,
        LoraSpyOrangeReadMeasureFromTo = 0x62,
        LoraSpyKpnReadMeasureFromTo = 0x63,

        LoraSpyReadFlash = 0x64,
        LoraSpyObjeniousReadFlash = 0x65,
        LoraSpyOrangeReadFlash = 0x66,
        LoraSpyKpnReadFlash = 0x67,

        LoraTempReadGaugingTable = 0x68,  // Lora TE2000 par exemple avec le type 0x1A/0x3A et 0x19/0x39
        LoraTempObjeniousGaugingTable = 0x69,
        LoraTempOrangeGaugingTable = 0x70,
        LoraTempKpnGaugingTable = 0x71,

        ClearCustomerCache = 128,
        RefreshAppConfig = 129,
        RefreshStaticRepo = 130,

        EndCommandWithIdInt=0xF8, // Envoi de l'identifiant de commande en clair comme contenu du packet déclenchant la fin de commande
        EndCommandWithIdShort=0xF9, // Envoi de l'identifiant de commande en clair comme contenu du packet déclenchant la fin de commande
        ClientNotConnected=0xFA, // Client Tcp registré mais pas connecté au moment de l'envoi de la commande 
        AccessPoint_EndCommand=0xF0, //Commande terminée pour accessPoint RS232 (à voir disparition au profit d'un ID de commande) 
        Labguard_EndCommand=0x90, //Commande terminée pour Labguard (à voir disparition au profit d'un ID de commande) 

        //Copie de la commande
        Labguard_GetTransmitterConfig = 0x91,
        Labguard_GetTransmitterEvent = 0x92,
        Labguard_GetTransmitterStatus = 0x93,
        Labguard_GetProbeConfiguration = 0x94,
        Labguard_GetProbeEvents = 0x95,
        Labguard_GetProbeManufacturingStatus = 0x96,
        Labguard_GetCertificate = 0x97,
        Labguard_GetCertificate2 = 0x98,
        Labguard_GetVersion = 0x99,
        Labguard_TriggerEvent = 0x9a,
        Labguard_GetReceiverConfig = 0x9b,
        Labguard_SetProbeRelay = 0x9c,
        Labguard_GetManualMeasurement = 0x9d,
        Labguard_RequestFindReceiver = 0x9e,
        Labguard_ResetLogs = 0x9f,
        Labguard_GetProbeMeasurement = 0xa0
    }

    /// <summary>
    /// Pour SubType Payload = Measure, sous type des mesures
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeMeasure : byte
    {
        FromAccessPoint = 0x01,
        FromNanoSpy = 0x20,
        FromLoRaSpy_Gateway = 0x30,
        FromLoRaSpy_Objenious = 0x31,
        FromLoRaSpy_Orange = 0x32,
        FromLoRaSpy_Kpn = 0x33,
        FromLabguard = 0x60,
    }

    /// <summary>
    /// Pour SubType Payload = Alarm, sous type des alarmes
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeAlarm : byte
    {
        FromAccessPoint = 0x01,
        CascadeManagement = 0x0F,

        [Obsolete("A partir de la 2.1, ce type de message n'est plus utilisé. Utiliser 'CascadeManagement'")]
        _StartAlarmThresholdCascade = 0x10,

        [Obsolete("A partir de la 2.1, ce type de message n'est plus utilisé. Utiliser 'CascadeManagement'")]
        _StartAlarmTechnicalCascade = 0x11,

        [Obsolete("A partir de la 2.1, ce type de message n'est plus utilisé. Utiliser 'CascadeManagement'")]
        _StopAlarmCascade = 0x1F,

        NanoSpyAlarm = 0x20,
        NanoSpyAlarmFastMonitoring = 0x21,
        LoRaSpy_Gateway_Alarm = 0x30,
        LoRaSpy_Objenious_Alarm = 0x31,
        LoRaSpy_Orange_Alarm = 0x32,
        LoRaSpy_Kpn_Alarm = 0x33,
        Labguard_Alarm = 0x60,
    }

    /// <summary>
    /// Pour SubType Payload = Message, sous type des messages divers. Deprecated ! (Reste dans la BDD)
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeMessages : byte
    {
        AccessPoint_SpyConfig = 0x01,
        AccessPoint_ModemList = 0x02,
        AccessPoint_SateliteList = 0x03,
        AccessPoint_LastMeasure = 0x04,
        AccessPoint_Config = 0x05,
        AccessPoint_SirMeasure = 0x06,
        NanoSpy_Presence = 0x20,
        RelayAlarm_Presence = 0x30,
        RelayAlarm_Button = 0x31,
        ModemNanoSpy_State = 0x035,
        LoRaSpy_Gateway_Presentation = 0x40,
        LoRaSpy_Objenious_Presentation = 0x41,
        LoRaSpy_Orange_Presentation = 0x42,
        LoRaSpy_Kpn_Presentation = 0x43,
        LoRaSpyGateway_Presence = 0x45,
        Labguard_EventStatus = 0x60,
        Labguard_EventVersion = 0x61,
        Labguard_EventTransmitterEvent = 0x63,
        Labguard_EventProbeEvent = 0x64,
        Labguard_EventProbeConfig = 0x65,
        Labguard_EventCertificate = 0x66,
        Labguard_EventCertificate2 = 0x67,
        Labguard_EventTransmitterConfig = 0x68,
        Labguard_AccessPointPresentation = 0x69,
        SITE_FULL = 0x70, // Message réparti entre les clients serveur selon le customerId (dispatcher)
        ClearCustomerCache = 128,
        RefreshAppConfig = 129,
        RefreshStaticRepo = 130
    }

    /// <summary>
    /// Pour SubType Payload = Maintenance, sous type des maintenances
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeMaintenance : byte
    {
        NewSnooze = 0x01,
        NewMonitoredUnitMaintenance = 0x02,
        NewDeviceMaintenance = 0x03,
        ClearCustomerCache = 128,
        RefreshAppConfig = 129,
        RefreshStaticRepo = 130
    }

    /// <summary>
    /// Pour SubType Payload = WebHook, sous type des webHooks
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeWebHook : byte
    {
        AlarmThresholdBegin = 0x01,

        [Obsolete("Utiliser la AlarmThresholdEnd_V2")]
        AlarmThresholdEnd = 0x02,

        AlarmTechnicalBegin = 0x03,

        [Obsolete("Utiliser la MeasuresWithUnit")]
        Measures = 0x04,

        Configuration = 0x05,
        MeasuresWithUnit = 0x06,
        Customer = 0x07,
        AlarmThresholdEnd_V2 = 0x12,

        TicketingCustomer = 0x20,

        ClearCustomerCache = 128,
        RefreshAppConfig = 129,
        RefreshStaticRepo = 130
    }

    /// <summary>
    /// Pour SubType Payload = Specific, sous type des évènements spécifiques à un client
    /// </summary>
    [NotI18n]
    public enum EnumSubTypeSpecific : byte
    {
        DratevoMeasure = 0x01,
        DratevoInfo = 0x02
    }
}
