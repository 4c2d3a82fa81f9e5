/*
 * Byte-sized command status codes: 0x00 means success, and 0x01 to 0x0B are distinct failure
 * reasons ending with a generic ERROR at 0x0B.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum StatusCommand : byte
    {
        STATUS_SUCCESS = 0x00,
        ERROR_DATA_SIZE = 0x01,
        ERROR_PARAMETERS = 0x02,
        ERROR_MEMORY = 0x03,
        ERROR_CRC_RAM = 0x04,
        ERROR_CRC_ROM = 0x05,
        ERROR_NO_NEW_LOG = 0x06,
        ERROR_MEASURE_BATTERY = 0x07,
        ERROR_CHANNEL_INACTIVE = 0x08,
        ERROR_DATA_TYPE = 0x09,
        ERROR_RADIO_COMM = 0x0A,
        ERROR = 0x0B,
    }
}
