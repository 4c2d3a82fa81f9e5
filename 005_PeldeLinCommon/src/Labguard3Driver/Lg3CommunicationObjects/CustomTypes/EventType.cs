/*
 * Event codes grouped into numeric bands with gaps between them: 0 for a mode change, 16 to 23 for
 * threshold and certificate-date alarms, 32 to 59 for operating events, 80 to 92 for error events,
 * and 0x100 to 0x102 above them. Every member has an explicit value, so members can be reordered
 * or inserted without shifting existing codes, as long as the new value is unused. The underlying
 * type is int, which is what leaves room for the codes from 0x100 upward.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum EventType
    {
        MODE_CHANGED = 0,

        //Alarme
        ALARM_HIGH = 16,
        ALARM_HIGH_DELAY = 17,

        ALARM_LOW = 18,
        ALARM_LOW_DELAY = 19,

        ALARM_CERTIF_DATE_OPEN = 20,
        ALARM_CERTIF_DATE_WARNING_OPEN = 21,
        ALARM_CERTIF_DATE_CLOSE = 22,
        ALARM_CERTIF_DATE_WARNING_CLOSE = 23,

        START = 32,
        DETECTION = 33,

        /// <summary>
        /// From 34 onward, alarm conditions have both an _OPEN and a _CLOSE member. The two members
        /// of a pair are not at adjacent values: main power supply, for example, is 34 and 50.
        /// </summary>
        ALARM_MAIN_POWER_SUPPLY_OPEN = 34,

        ON_OFF = 35,
        SAVE_PARAM = 36,
        CLOCK_SYNC = 37,
        PROBE_NEW = 38,

        ALARM_PROBE_LOST_OPEN = 39,
        ALARM_PROBE_MEM_FULL_OPEN = 40,

        PROBE_UPDATE = 41,
        PROBE_PRG_CHANGE = 42,

        PROBE_LOAD_STATUS = 43,
        FIRMWARE_UPDATE = 44,
        MANUAL_MEASUREMENT = 45,

        ALARM_SPONTANEOUS = 46,
        ALARM_ACK = 47,

        ALARM_COMMUNICATION_LOST_OPEN = 48,
        ALARM_BATTERY_LEVEL_OPEN = 49,

        ALARM_MAIN_POWER_SUPPLY_CLOSE = 50,
        ALARM_PROBE_LOST_CLOSE = 51,
        ALARM_COMMUNICATION_LOST_CLOSE = 52,
        ALARM_BATTERY_LEVEL_CLOSE = 53,
        ALARM_PROBE_MEM_FULL_CLOSE = 54,

        PROBE_DISCONNECT = 55,
        TRANSMITTER_NEW = 56,
        RECEIVER_PAIRED = 57,
        EVENT_MISSION = 58,
        EVENT_REBOOT_TELIT = 59,

        //Evenement erreur
        ERR_PARAM = 80,
        ERR_PARAM_PROBE = 81,

        ERR_LOAD = 82,
        ERR_LOAD_PROBE = 83,

        ERR_PRG = 84,

        ERR_PROBE_MEMWR_ALARM = 85,
        ERR_PROBE_MEMWR_EVENT = 86,
        ERR_PROBE_MEMRD_PARAM_CONF = 87,
        ERR_PROBE_MEMRD_PARAM_PRGS = 88,
        ERR_PROBE_MEMRD_PARAM_METRO1 = 89,
        ERR_PROBE_MEMWR_MEAS = 90,
        ERR_PROBE_MEASURE = 91,
        PROBE_MEMRD_PARAMSTATUS = 92,

        Unknown = 0x100,
        DeviceTimeOut = 0x101,
        DaylightSavingTime = 0x102,
    }
}
