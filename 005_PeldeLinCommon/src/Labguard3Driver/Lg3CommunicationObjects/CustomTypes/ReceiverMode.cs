/*
 * Byte-sized receiver modes: 0 normal, 1 RSSI, 2 CEM.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum ReceiverMode : byte
    {
        NORMAL = 0,
        RSSI = 1,
        CEM = 2,
    }
}
