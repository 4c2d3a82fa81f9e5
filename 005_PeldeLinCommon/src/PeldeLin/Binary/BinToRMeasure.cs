using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    /// <summary>
    /// 16 bits: bit 15 is the on/off state and bits 0–14 are the duration in cycles.
    /// </summary>
    public class BinToRMeasure : IBinReadableWritable
    {
        private ushort value;

        /// <summary>
        /// Renvoi la duré en nombre de cycles : de 0 à 32767
        /// </summary>
        public ushort Duration
        {
            get
            {
                return (ushort)(value & 0x7FFF);
            }
        }

        /// <summary>
        /// Renvoi true si ON ou False si OFF
        /// </summary>
        public bool IsOn
        {
            get
            {
                // The shift leaves only bit 15.
                return (byte)(value >> 15) == 1;
            }
        }

        public BinToRMeasure()
        {
        }

        /// <summary>
        /// Contruit un BinToRMeasure à partir d'une valeur
        /// </summary>
        public BinToRMeasure(ushort _value)
        {
            value = _value;
        }

        /// <summary>
        /// Contruit le BinToRMeasure
        /// </summary>
        /// <param name="duration">Durée en cycles</param>
        /// <param name="isOn">TRUE Si ON, False si OFF</param>
        public BinToRMeasure(int duration, bool isOn)
        {
            int d = duration;
            // Durations above 32767 are capped so they cannot reach bit 15; 40000 is stored as
            // 32767.
            if (duration > 32767)
            {
                d = 32767;
            }
            if (isOn)
            {
                // Sets bit 15, so on with 100 cycles gives 0x8064.
                d += 0x8000;
            }

            // Convert.ToUInt16 throws OverflowException for a negative duration.
            value = Convert.ToUInt16(d);
        }

        #region Implémentation de IBinReadableWritable

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readUInt16R(data, ref offset, ref value);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeUInt16R(data, ref offset, value);
        }

        public int GetSize()
        {
            return 2;
        }

        #endregion
    }
}
