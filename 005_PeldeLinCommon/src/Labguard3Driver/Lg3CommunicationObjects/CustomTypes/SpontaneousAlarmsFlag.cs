/*
 * Flags byte in which each of the eight bits selects one spontaneous alarm kind, so 0xFF selects
 * all of them and 0x00 none.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    [Flags]
    public enum SpontaneousAlarmsFlag : byte
    {
        None = 0x00,
        LowHigh = 0x01,
        LowHighTemporised = 0x02,
        CertificateExpiration = 0x04,
        MemoryFull = 0x08,
        ProbeLost = 0x10,
        CommunicationLost = 0x20,
        BatteryLow = 0x40,
        MainSupplyLost = 0x80,
    }
}
