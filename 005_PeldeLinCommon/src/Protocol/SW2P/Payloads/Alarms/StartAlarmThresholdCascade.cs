/*
 * Uses the same layout as the technical cascade start, but the type byte is read as a threshold
 * alarm type. The fields are the alarm id, the type and then the first user id, registered in that
 * order. One constructor parses a received payload, and the other builds the fields from values.
 * The class is obsolete and points to CascadeManagement.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    [Obsolete("A partir de la 2.1, ce type de message n'est plus utilisé. Utiliser 'CascadeManagement'")]
    public class StartAlarmThresholdCascade : AbstractBin
    {
        public BinInt32 AlarmId { get; set; }
        public BinEnumByte<EnumAlarmThresholdType> Type { get; set; }
        public BinInt32 FirstUserId { get; set; }

        /// <summary>
        /// Construire un payload à partir des trames reçues
        /// </summary>
        /// <param name="payload"></param>
        public StartAlarmThresholdCascade(byte[] payload)
        {
            this.AlarmId = new BinInt32();
            this.Type = new BinEnumByte<EnumAlarmThresholdType>();
            this.FirstUserId = new BinInt32();
            base.Register(AlarmId, Type, FirstUserId);
            base.Read(payload);
        }

        public StartAlarmThresholdCascade(int alarmId, byte type, int firstUserId)
        {
            this.AlarmId = new BinInt32(alarmId);
            // The enum cast accepts any byte without checking it, so an undefined threshold type
            // is kept in the payload.
            this.Type = new BinEnumByte<EnumAlarmThresholdType>((EnumAlarmThresholdType)type);
            this.FirstUserId = new BinInt32(firstUserId);
            base.Register(AlarmId, Type, FirstUserId);
        }
    }
}
