/*
 * Packs two signed 16-bit measures, V1 then V2, into 4 bytes, delegating each to BinInt16 in that
 * fixed order for reading, writing and size.
 */
namespace PeldeLin.Binary
{
    /// <summary>
    /// 2 OCTETS par mesure : MeasureV1 + MeasureV2 (unité 1/100) = 4 OCTETS
    /// </summary>
    public class BinLoRaMeasure3 : IBinReadableWritable
    {
        /// <summary>
        /// Mesure dont l'unité est 1/100.
        /// </summary>
        public BinInt16 MeasureV1 { get; set; }

        /// <summary>
        /// Mesure dont l'unité est 1/100.
        /// </summary>
        public BinInt16 MeasureV2 { get; set; }

        public BinLoRaMeasure3()
        {
            // FromBin fills these existing instances rather than creating new ones, so an object
            // must be built by a constructor before it is deserialised.
            this.MeasureV1 = new BinInt16();
            this.MeasureV2 = new BinInt16();
        }

        public BinLoRaMeasure3(short measureV1, short measureV2)
        {
            MeasureV1 = new BinInt16(measureV1);
            MeasureV2 = new BinInt16(measureV2);
        }


        public void FromBin(byte[] data, ref int offset)
        {
            this.MeasureV1.FromBin(data, ref offset);
            this.MeasureV2.FromBin(data, ref offset);
        }

        public int GetSize()
        {
            return MeasureV1.GetSize() + MeasureV2.GetSize();
        }

        /// <summary>
        /// Must keep the V1-then-V2 order that FromBin reads.
        /// </summary>
        public void ToBin(byte[] data, ref int offset)
        {
            this.MeasureV1.ToBin(data, ref offset);
            this.MeasureV2.ToBin(data, ref offset);
        }
    }
}
