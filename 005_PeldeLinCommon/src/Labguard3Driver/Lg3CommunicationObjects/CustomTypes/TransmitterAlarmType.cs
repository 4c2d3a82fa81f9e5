/*
 * Flags byte of transmitter alarms on bits 0x01, 0x02 and 0x04, with no zero member.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    [Flags]
    public enum TransmitterAlarmType : byte
    {
        CommunicationLost = 0x01,
        BatteryLevel = 0x02,
        PowerSupply = 0x04,
    }
}
