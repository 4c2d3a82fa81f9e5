/*
 * Holds two raw status bytes, read and written in the order status1 then status2. Read-only
 * properties each test one bit or, for the LED color, a two-bit group.
 */
using System;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinLoRaSpyStatus : IBinReadableWritable
    {
        private byte status1;
        private byte status2;

        public bool DefaultParameters { get { return (status1 & 1) == 1; } }
        public bool DefaultButton { get { return (status1 & 2) == 2; } }
        public bool DefaultDataFlash { get { return (status1 & 4) == 4; } }

        /// <summary>
        /// Masks bits 3 and 4 (24 = 0x18) without shifting, so the cast value is 0, 8, 16 or 24;
        /// for example, status1 = 0x1A gives 0x18 = 24.
        /// </summary>
        public EnumLoRaSpyLedColor LedColor { get { return (EnumLoRaSpyLedColor)Convert.ToByte(status1 & 24); } }

        public bool DefaultLowBat { get { return (status1 & 32) == 32; } }
        public bool IsModeTracking { get { return (status1 & 64) == 64; } }
        public bool DefaultRTC { get { return (status1 & 128) == 128; } }
        /// <summary>
        /// From here on, the flags come from status2, bit 0 up to bit 7.
        /// </summary>
        public bool DefaultProbeReadingV1 { get { return (status2 & 1) == 1; } }
        public bool DefaultProbeReadingV2 { get { return (status2 & 2) == 2; } }
        public bool DefaultGaugingTableV1Empty { get { return (status2 & 4) == 4; } }
        public bool DefaultGaugingTableV2Empty { get { return (status2 & 8) == 8; } }
        public bool AlarmThresholdV1 { get { return (status2 & 16) == 16; } }
        public bool AlarmThresholdV2 { get { return (status2 & 32) == 32; } }
        public bool HasBeenOpened { get { return (status2 & 64) == 64; } }
        public bool Empty { get { return (status2 & 128) == 128; } }

        /// <summary>
        /// Replaces both bytes. The properties have no setters, so FromBin is the only way to
        /// change the status after construction.
        /// </summary>
        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readByteR(data, ref offset, ref status1);
            ByteUtils.readByteR(data, ref offset, ref status2);
        }

        public int GetSize()
        {
            return 2;
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeByteR(data, ref offset, status1);
            ByteUtils.writeByteR(data, ref offset, status2);
        }
    }
}
