/*
 * Represents an access point alarm payload as a set of binary fields held by the AbstractBin base.
 * One constructor decodes received bytes. The other builds the fields from values for sending.
 * Both constructors register the fields in the same sequence, and Read consumes the bytes in that
 * registration order.
 */
using PeldeLin.Binary;
using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    public class AccessPointAlarm : AbstractBin
    {
        /// <summary>
        /// Since 2.7.0
        /// </summary>
        public BinDeviceSerialWithPrefix DeviceSerialWithPrefix { get; set; }

        public BinByte Channel { get; set; }
        public BinInt16 AlarmType { get; set; }
        public BinInt16 Measure { get; set; }
        public BinByte Precision { get; set; }
        public BinByte Unit { get; set; }

        /// <summary>
        /// Creates empty field holders first because Register needs the instances. Read then fills
        /// them from the payload.
        /// </summary>
        public AccessPointAlarm(byte[] payload)
        {
            this.DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix();
            this.Channel = new BinByte();
            this.AlarmType = new BinInt16();
            this.Measure = new BinInt16();
            this.Precision = new BinByte();
            this.Unit = new BinByte();
            // The registration order decides where each field sits in the byte array, so it must
            // match the sender's layout.
            base.Register(DeviceSerialWithPrefix, Channel, AlarmType, AlarmType, Measure, Precision, Unit);
            base.Read(payload);
        }

        /// <summary>
        /// Builds an outgoing alarm. No Read is done, so the values passed in become the field
        /// contents.
        /// </summary>
        public AccessPointAlarm(string serialWithPrefixc, byte channel, short alarmType, short measure, byte precision, byte unit)
        {
            this.DeviceSerialWithPrefix = new BinDeviceSerialWithPrefix(serialWithPrefixc);
            this.Channel = new BinByte(channel);
            this.AlarmType = new BinInt16(alarmType);
            this.Measure = new BinInt16(measure);
            this.Precision = new BinByte(precision);
            this.Unit = new BinByte(unit);
            base.Register(DeviceSerialWithPrefix, Channel, AlarmType, AlarmType, Measure, Precision, Unit);
        }
    }
}
