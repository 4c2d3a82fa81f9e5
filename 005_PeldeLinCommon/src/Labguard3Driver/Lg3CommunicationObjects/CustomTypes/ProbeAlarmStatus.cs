using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    /// <summary>
    /// Bits combine, e.g. 0x0A is lowAlarm with highAlarm, so test with a mask rather than
    /// equality. none is 0, so HasFlag(none) is true for any value.
    /// </summary>
    [Flags]
    public enum ProbeAlarmStatus : byte
    {
        /// <summary>
        /// 0x00 Sonde OK
        /// </summary>
        none = 0x00,

        /// <summary>
        /// 0x01 Sonde indisponible
        /// </summary>
        notUsed = 0x01,

        /// <summary>
        /// 0x02 Alarme basse franche active sur la sonde
        /// </summary>
        lowAlarm = 0x02,

        /// <summary>
        /// 0x04 Alarme basse temporisée active sur la sonde
        /// </summary>
        lowAlarmDelay = 0x04,

        /// <summary>
        /// 0x08 Alarme haute franche active sur la sonde
        /// </summary>
        highAlarm = 0x08,

        /// <summary>
        /// 0x10 Alarme haute temporisée active sur la sonde
        /// </summary>
        highAlarmDelay = 0x10,

        /// <summary>
        /// 0x20 Périodicité de recalibration dépassé sur la sonde
        /// </summary>
        certificatExpired = 0x20,

        /// <summary>
        /// 0x40 Mémoire de la sonde pleine
        /// </summary>
        memoryFull = 0x40,

        /// <summary>
        /// 0x80 Sonde perdue
        /// </summary>
        probeLost = 0x80,
    }
}
