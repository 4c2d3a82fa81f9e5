/*
 * Treats the byte held by the BinByte base as two 4-bit halves; each setter rebuilds the whole
 * byte from the new half and the current other half, so setting one never changes the other.
 */
namespace PeldeLin.Binary
{
    /// <summary>
    /// Octet coupé en deux valeurs de 4 bits.
    /// </summary>
    public class BinByteSplited : BinByte
    {
        /// <summary>
        /// Valeur haute.
        /// </summary>
        public byte HighValue
        {
            get
            {
                return (byte)(this.Value >> 4);
            }
            set
            {
                // Bits of the new value above the fourth are lost in the byte cast: Value 0x3A
                // with HighValue = 5 gives 0x0A | 0x50 = 0x5A.
                Value = (byte)(LowValue | (value) << 4);
            }
        }

        /// <summary>
        /// Valeur basse.
        /// </summary>
        public byte LowValue
        {
            get
            {
                return (byte)(this.Value & 0x0F);
            }
            set
            {
                Value = (byte)((HighValue << 4) | (value & 0x0F));
            }
        }

        public BinByteSplited() : base()
        {
        }

        public BinByteSplited(byte _value) : base(_value)
        {
        }
    }
}
