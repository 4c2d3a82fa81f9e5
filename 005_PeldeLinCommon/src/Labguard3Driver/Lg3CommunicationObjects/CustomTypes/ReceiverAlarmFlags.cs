/*
 * Flags byte of receiver alarms with one bit each from 0x01 to 0x10, combinable with bitwise OR;
 * None is 0.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    [Flags]
    public enum ReceiverAlarmFlags : byte
    {
        None = 0x00,
        CommunicationLost = 0x01,
        TransmitterPowerLost = 0x02,
        TransmitterProbeLost = 0x04,
        TimedMeasurementAlarm = 0x08,
        MeasurementAlarm = 0x10,
    }
}
