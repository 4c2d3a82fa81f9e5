/*
 * Byte-sized transmitter modes with explicit, non-contiguous values; 0x00, 0x02 and 0x04 are not
 * defined.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum TransmitterMode : byte
    {
        ACQUISITION = 0x01,
        TRANSPORT = 0x03,
        RSSI = 0x05,
        CEM = 0x06,
        REMOTE_DISPLAY = 0x07,
        LIGHT_SHOW = 0x08,
    }
}
