namespace PeldeLin.Common.Enums
{
    public enum EnumNanoSpyCommand : byte
    {
        /// <summary>Efface les mesures</summary>
        DELETE_MEASURES = 0xF9,
        /// <summary>Charge les mesure</summary>
        READ_MEASURES = 0xFA,
        /// <summary>Remet à zéro</summary>
        RESET = 0xFF,
        /// <summary>Standby radio</summary>
        STANDBY_RADIO = 0xA1, //Mise en pause radio
        SET_MEASURING_AND_TRANSMISSION_PERIOD = 0xA2,
        SET_DATALOGGING_PERIOD = 0xA3,
        SET_RIGHTS = 0xA4,
        SET_FULL_CONFIG = 0xA8,
        SET_FULL_CONFIG_U = 0xA9, //Pour U
        ACK_ALARM_FM = 0xB2,  //Prise en charge
        TRACKING_RADIO_MODE = 0xC7,
        OFF = 0xC8,
        LED = 0xCC,
        READ_STATUS = 0xA6,
        ALLOW_STOP_BUTTON_ACTION = 0xA7,
        READ_PARAMETERS = 0xFB,
        READ_GAUGING_TABLE = 0xFC,
        WRITE_PROBE_DATA = 0xEA,
        READ_PROBE_DATA = 0xEB,
        WRITE_GAUGING_TABLE = 0xEC,
        READ_GAUGING_DATA = 0xFD,
        WRITE_GAUGING_DATA = 0xED,
        READ_CHECK_DATA = 0xFE,
        WRITE_CHECK_DATA = 0xEE,
        WRITE_SERIAL_NUMBER = 0xC9,
        READ_FLASH_MEMORY = 0xCA,
        WRITE_FLASH_MEMORY = 0xCB,
        WRITE_EEPROM_MEMORY = 0xCE,
        READ_MEASURES_FROM_TO = 0xF1,
        READ_MEASURES_FROM_TO_WITH_DEGRADED_MODE_OUT = 0xF3,
        DEGRADED_MODE_OUT = 0xF4,
        READ_CURRENT_DF_PAGE = 0xF5,
        READ_MEASURES_FROM_PAGE = 0xF6,
        SET_FULL_CONFIG_V2 = 0xB1,
        /// <summary>Mode de la sonde : standard / nomade (code non donné par les sources : 0xA5, libre dans la série 0xA_)</summary>
        NANOSPY_SET_CONFIG_MODE = 0xA5
    }
}
