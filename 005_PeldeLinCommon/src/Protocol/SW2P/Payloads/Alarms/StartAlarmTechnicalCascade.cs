/*
 * Holds the payload that starts a technical alarm cascade: an alarm id, a technical alarm type and
 * the first user id. These are registered with AbstractBin in that order. The byte-array
 * constructor decodes a received frame, and the other constructor builds one from values. The
 * class is marked obsolete in favour of CascadeManagement.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    [Obsolete("A partir de la 2.1, ce type de message n'est plus utilisé. Utiliser 'CascadeManagement'")]
    public class StartAlarmTechnicalCascade : AbstractBin
    {
        public BinInt32 AlarmId { get; set; }
        public BinEnumByte<EnumAlarmTechnicalType> Type { get; set; }
        public BinInt32 FirstUserId { get; set; }

        /// <summary>
        /// Construire un payload à partir des trames reçues
        /// </summary>
        /// <param name="payload"></param>
        public StartAlarmTechnicalCascade(byte[] payload)
        {
            this.AlarmId = new BinInt32();
            this.Type = new BinEnumByte<EnumAlarmTechnicalType>();
            this.FirstUserId = new BinInt32();
            base.Register(AlarmId, Type, FirstUserId);
            base.Read(payload);
        }

        public StartAlarmTechnicalCascade(int alarmId, byte type, int firstUserId)
        {
            this.AlarmId = new BinInt32(alarmId);
            // Casting a byte to the enum does not check the value. Any value from 0 to 255 is
            // stored, even if no enum member has it.
            this.Type = new BinEnumByte<EnumAlarmTechnicalType>((EnumAlarmTechnicalType)type);
            this.FirstUserId = new BinInt32(firstUserId);
            base.Register(AlarmId, Type, FirstUserId);
        }
    }
}
