/*
 * Reads one byte carrying two alarm states, the low nibble for channel 1 and the high nibble for
 * channel 2, each cast to EnumLoRaSpyAlarmType. The byte is only set by FromBin, so a new instance
 * reports 0 for both channels.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinLoRaSpyAlarmChannel : IBinReadableWritable
    {
        byte value;

        public BinLoRaSpyAlarmChannel()
        {
        }

        /// <summary>
        /// Retourne l'état d'alarme de la voie 1
        /// </summary>
        public EnumLoRaSpyAlarmType AlarmV1
        {
            get
            {
                return (EnumLoRaSpyAlarmType)(value & 0x0F);
            }
        }

        /// <summary>
        /// Retourne l'état d'alarme de la voie 2
        /// </summary>
        public EnumLoRaSpyAlarmType AlarmV2
        {
            get
            {
                // Masks and then shifts: the byte 0x21 gives 2 here and 1 for AlarmV1.
                return (EnumLoRaSpyAlarmType)((value & 0xF0) >> 4);
            }
        }

        public int GetSize()
        {
            return 1;
        }

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, value);
        }
    }
}
