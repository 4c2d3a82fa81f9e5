/*
 * Packs a signed measure and two state flags into one 16-bit word: bits 0-12 hold the low bits of
 * the measure, bit 13 marks it negative, bit 14 is IsOpen and bit 15 is HasBeenOpened. The word is
 * read and written whole through ByteUtils. Each private setter edits only its own bits, so the
 * constructor can set the three values in any order.
 */
using PeldeLin.Common.Utils;

namespace PeldeLin.Binary
{
    public class BinLoRaMeasure6 : IBinReadableWritable
    {
        const ushort BITS_0_12 = 8191; // 0x1FFF
        const ushort BITS_13 = 8192; // 0x2000
        const ushort BITS_14 = 16384; // 0x4000
        const ushort NOT_BITS_14 = 49151; // 0xBFFF
        const ushort BITS_15 = 32768; // 0x8000
        const ushort NOT_BITS_15 = 32767; // 0x7FFF
        const ushort BITS_14_15 = 49152; // 0xC000
        const ushort BITS_13_14_15 = 57344; // 0xE000

        public BinLoRaMeasure6()
        {
        }

        public BinLoRaMeasure6(ushort binValue)
        {
            this.binValue = binValue;
        }

        public BinLoRaMeasure6(short measure, bool hasBeenOpened, bool isOpen)
        {
            this.Measure = measure;
            this.HasBeenOpened = hasBeenOpened;
            this.IsOpen = isOpen;
        }


        ushort binValue;

        public void FromBin(byte[] data, ref int offset)
        {
            ByteUtils.readUInt16R(data, ref offset, ref binValue);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            ByteUtils.writeUInt16R(data, ref offset, binValue);
        }

        public int GetSize()
        {
            return 2;
        }

        public ushort BinValue
        {
            get
            {
                return binValue;
            }
        }

        public short Measure
        {
            get
            {
                // For a negative value, OR-ing 0xE000 copies the sign into bits 13-15: stored
                // 0x3FFB gives v = 0x1FFB, then 0xFFFB, read as the short -5.
                int v = (binValue & BITS_0_12);
                if ((binValue & BITS_13) == BITS_13)
                {
                    return (short)((v | BITS_13_14_15));
                }
                else
                {
                    return (short)v;
                }
            }
            private set
            {
                // Negative values keep their two's-complement low 13 bits, for example -5 gives
                // 0xFFFB & 0x1FFF = 0x1FFB, and bit 13 is then added. Only values from -8192 to
                // 8191 read back unchanged; outside that range the upper bits are lost.
                int measure = value & BITS_0_12;

                // Existing flag bits are kept, so setting Measure does not clear IsOpen or
                // HasBeenOpened.
                int stateBits = binValue & BITS_14_15;

                if (value < 0)
                {
                    binValue = (ushort)(stateBits | BITS_13 | measure);
                }
                else
                {
                    binValue = (ushort)(stateBits | measure);
                }
            }
        }

        public bool IsOpen
        {
            get
            {
                return (binValue & BITS_14) == BITS_14;
            }
            private set
            {
                if (value)
                {
                    binValue |= BITS_14;
                }
                else
                {
                    binValue &= NOT_BITS_14;
                }
            }
        }

        public bool HasBeenOpened
        {
            get
            {
                return (binValue & BITS_15) == BITS_15;
            }
            private set
            {
                if (value)
                {
                    binValue |= BITS_15;
                }
                else
                {
                    binValue &= NOT_BITS_15;
                }
            }
        }
    }
}
