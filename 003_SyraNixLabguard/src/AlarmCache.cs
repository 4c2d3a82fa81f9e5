using PeldeLin.Binary;
using PeldeLin.Common.Protocol.SW2P.Payloads.Alarms;
using System;
using System.Collections.Generic;

namespace SyraNix.LabguardAccessPoint
{
    /// <summary>
    /// Alarmes en attente de la mesure du même émetteur, de la même sonde et de la même date
    /// </summary>
    class AlarmCache
    {
        #region Attributes

        readonly List<LabguardAlarm> alarms = new List<LabguardAlarm>();

        #endregion


        public void AddAlarm(LabguardAlarm alarm)
        {
            lock (alarms)
            {
                alarms.Add(alarm);
            }
        }

        /// <summary>
        /// Retire et renvoie l'alarme de cette mesure (null si aucune)
        /// </summary>
        public LabguardAlarm GetAlarm(uint transmitter, uint probe, DateTime date)
        {
            uint timestamp = new BinTimestamp(date).Value;
            lock (alarms)
            {
                LabguardAlarm alarm = alarms.Find(a => a.SerialTransmitter.Value == transmitter && a.SerialOfProbe.Value == probe && a.TimeStamp.Value == timestamp);
                alarms.Remove(alarm);
                return alarm;
            }
        }
    }
}
