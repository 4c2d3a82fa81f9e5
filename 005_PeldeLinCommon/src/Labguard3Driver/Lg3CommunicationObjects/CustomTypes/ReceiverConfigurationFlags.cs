/*
 * Flags byte of receiver options: bit 0x01 allows auto pairing and bit 0x02 forces sending to
 * Ethernet.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    [Flags]
    public enum ReceiverConfigurationFlags : byte
    {
        None = 0x00,
        AutoPairingAllowed = 0x01,
        ForceSendToEthernet = 0x02,
    }
}
