/*
 * Holds the payload that stops alarm cascades. It contains who stops the cascade, the customer,
 * whether thresholds are concerned and the action, followed by a variable list of alarm ids. The
 * fields are registered with AbstractBin in that order. When decoding, the id list must be sized
 * before Read runs, because the payload does not carry the list length; it is worked out from the
 * payload length instead.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    [Obsolete("A partir de la 2.1, ce type de message n'est plus utilisé. Utiliser 'CascadeManagement'")]
    public class StopAlarmCascade : AbstractBin
    {
        public BinInt32 UserIdWhoStops { get; set; }
        public BinInt32 CustomerId { get; set; }
        public BinBoolean ForThreshold { get; set; }
        public BinEnumByte<EnumStopAlarmAction> Action { get; set; }
        public BinList<BinInt32> AlarmIds { get; set; }

        /// <summary>
        /// Construire un payload à partir des trames reçues
        /// </summary>
        /// <param name="payload"></param>
        public StopAlarmCascade(byte[] payload)
        {
            this.UserIdWhoStops = new BinInt32();
            this.CustomerId = new BinInt32();
            this.ForThreshold = new BinBoolean();
            this.Action = new BinEnumByte<EnumStopAlarmAction>();
            // Integer division drops a partial trailing id. For example, 22 bytes give (22 - 10) /
            // 4 = 3 ids, and 23 bytes also give 3.
            int nb = (payload.Length - 10) / 4; // la payload doit contenir 10 octets fixes (UserIdWhoStops + CustomerId + ForThreshold + Action) + 4 octets par AlarmId
            this.AlarmIds = new BinList<BinInt32>(nb);
            base.Register(UserIdWhoStops, CustomerId, ForThreshold, Action, AlarmIds);
            base.Read(payload);
        }

        public StopAlarmCascade(int userIdWhoStops, int customerId, bool forThreshold, EnumStopAlarmAction action, IEnumerable<int> alarmIds)
        {
            this.UserIdWhoStops = new BinInt32(userIdWhoStops);
            this.CustomerId = new BinInt32(customerId);
            this.ForThreshold = new BinBoolean(forThreshold);
            this.Action = new BinEnumByte<EnumStopAlarmAction>(action);

            // Each int is wrapped in its own BinInt32 so the list holds binary fields. An empty
            // sequence leaves only the fixed fields in the payload.
            List<BinInt32> alarmIdsBin = new List<BinInt32>();
            foreach (int id in alarmIds)
            {
                alarmIdsBin.Add(new BinInt32(id));
            }
            this.AlarmIds = new BinList<BinInt32>(alarmIdsBin);
            base.Register(UserIdWhoStops, CustomerId, ForThreshold, Action, AlarmIds);
        }
    }
}
