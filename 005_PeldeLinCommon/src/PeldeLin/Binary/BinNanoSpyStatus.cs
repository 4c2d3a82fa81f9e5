/*
 * Decodes a 16-bit status word: bits 0 to 7 are single flags, bit 8 is the degraded mode, bits 9
 * and 10 are a LED color, and bits 11 to 15 are the access rights. The word is set only by a
 * constructor or by FromBin, and ToBin writes it back unchanged, so every property is a read-only
 * view of it.
 */
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinNanoSpyStatus : IBinReadableWritable
    {
        private UInt16 status;

        public BinNanoSpyStatus()
        {
        }

        public BinNanoSpyStatus(UInt16 _status)
        {
            this.status = _status;
        }

        #region bit0 à bit7

        public bool DefaultProbeReading { get { return (status & 1) == 1; } }
        public bool DefaultGaugingTableV1Empty { get { return (status & 2) == 2; } }
        public bool DefaultGaugingTableV2Empty { get { return (status & 4) == 4; } }
        public bool DefaultDataFlash { get { return (status & 8) == 8; } }
        public bool DefaultButton { get { return (status & 16) == 16; } }
        public bool DefaultLowBat { get { return (status & 32) == 32; } }
        /// <summary>
        /// Bits 6 and 7 are exposed only as raw flags, with no further meaning in this class.
        /// </summary>
        public bool Empty6 { get { return (status & 64) == 64; } }
        public bool Empty7 { get { return (status & 128) == 128; } }

        #endregion bit0 à bit7

        public bool ModeDegradedActive { get { return (status & 256) == 256; } }

        #region Led couleurs

        public EnumNanoSpyLedColor LedColor
        {
            get
            {
                // 1536 = 0x600 selects bits 9 and 10, and the shift brings them down to 0 to 3;
                // for example, status 0x2400 gives 0x400 >> 9 = 2.
                UInt32 val = (((UInt32)status) & 1536) >> 9;
                return (EnumNanoSpyLedColor)Convert.ToByte(val);
            }
        }

        #endregion Led couleurs

        #region Droits d'accès

        public EnumNanoSpyRights Rights
        {
            get
            {
                // Bits are tested from 0x0800 upward and the first set one wins, so 0x2400 gives
                // Public_Closed and 0x9000 gives Private. When none of bits 11 to 15 is set, the
                // result is also NotInstalled.
                if ((status & 0x0800) == 0x0800)
                {
                    return EnumNanoSpyRights.NotInstalled;
                }
                if ((status & 0x1000) == 0x1000)
                {
                    return EnumNanoSpyRights.Private;
                }
                if ((status & 0x2000) == 0x2000)
                {
                    return EnumNanoSpyRights.Public_Closed;
                }
                if ((status & 0x4000) == 0x4000)
                {
                    return EnumNanoSpyRights.Public_SemiOpened;
                }
                if ((status & 0x8000) == 0x8000)
                {
                    return EnumNanoSpyRights.Public_Opened;
                }
                return EnumNanoSpyRights.NotInstalled; //défaut
            }
        }

        #endregion Droits d'accès

        #region IBinReadable Membres

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readUInt16R(data, ref offset, ref status);
        }

        #endregion IBinReadable Membres

        public int GetSize()
        {
            return 2;
        }

        #region IBinWritable Membres

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeUInt16R(data, ref offset, status);
        }

        #endregion IBinWritable Membres

        /// <summary>
        /// Lists the decoded flags, LED color, mode and rights; Empty6 and Empty7 are left out.
        /// </summary>
        public override string ToString()
        {
            return "DefaultButton:" + DefaultButton + " DefaultDataFlash:" + DefaultDataFlash + "DefaultGaugingTableV1Empty:" + DefaultGaugingTableV1Empty + " DefaultGaugingTableV2Empty:" + DefaultGaugingTableV2Empty + " DefaultLowBat:" + DefaultLowBat + " DefaultProbeReading:" + DefaultProbeReading + " LedColor:" + LedColor + " ModeDegradedActive:" + ModeDegradedActive + " Rights:" + Rights;
        }
    }
}
