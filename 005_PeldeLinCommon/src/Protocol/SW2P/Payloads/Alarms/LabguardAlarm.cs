/*
 * Alarm payload made of three 32-bit serials, a timestamp, an event type byte and a measure, read
 * from or written as bytes in that registration order. One constructor decodes a received payload,
 * and the other builds an alarm for sending from plain values.
 */
using System;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Alarms
{
    public class LabguardAlarm : AbstractBin
    {
        public BinUInt32 SerialReceiver { get; set; }
        public BinUInt32 SerialTransmitter { get; set; }
        public BinUInt32 SerialOfProbe { get; set; }
        public BinTimestamp TimeStamp { get; set; }
        public BinEnumByte<EventType> AlarmType { get; set; }
        public BinLbgMeasure Measure { get; set; }

        public LabguardAlarm(byte[] payload)
        {
            SerialReceiver = new BinUInt32();
            SerialTransmitter = new BinUInt32();
            SerialOfProbe = new BinUInt32();
            TimeStamp = new BinTimestamp();
            AlarmType = new BinEnumByte<EventType>();
            Measure = new BinLbgMeasure();

            // Register order fixes the byte layout, and registration has to come before Read so
            // that the fields get filled.
            Register(new IBinReadableWritable[] { SerialReceiver, SerialTransmitter, SerialOfProbe, TimeStamp, AlarmType, Measure });

            Read(payload);
        }

        public LabguardAlarm(uint serialReceiver, uint serialTransmitter, uint serialOfProbe, DateTime alarmDate, EventType alarmType, BinLbgMeasure measure)
        {
            SerialReceiver = new BinUInt32(serialReceiver);
            SerialTransmitter = new BinUInt32(serialTransmitter);
            SerialOfProbe = new BinUInt32(serialOfProbe);
            TimeStamp = new BinTimestamp(alarmDate);
            AlarmType = new BinEnumByte<EventType>(alarmType);
            // A new measure is built from the given measure's float value and alarmDate, so the
            // alarm's timestamp and its measure share one date.
            Measure = new BinLbgMeasure(alarmDate, measure.Lbg3Float.FloatValue);

            Register(new IBinReadableWritable[] { SerialReceiver, SerialTransmitter, SerialOfProbe, TimeStamp, AlarmType, Measure });
        }
    }
}
