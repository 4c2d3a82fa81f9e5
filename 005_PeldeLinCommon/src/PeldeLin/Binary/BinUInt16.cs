/*
 * Wraps an unsigned 16-bit integer as a 2-byte field, read and written at a shared offset passed
 * by reference.
 */
using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    public class BinUInt16 : IBinReadableWritable
    {
        #region Propriétés

        private UInt16 value;

        public UInt16 Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        #endregion Propriétés

        #region Constructeur

        public BinUInt16() { }

        public BinUInt16(UInt16 _value) { this.value = _value; }

        #endregion Constructeur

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

        /// <summary>
        /// Converts implicitly to UInt16 by reading v.Value, so a null reference throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator UInt16(BinUInt16 v) => v.Value;
    }
}
