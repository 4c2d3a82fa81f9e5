/*
 * Splits its byte into a repetition count in the low nibble and a configuration number in the high
 * nibble, both from 0 to 15; for example 0x35 gives 5 repetitions and config 3.
 */
namespace PeldeLin.Binary
{
    public class BinLoRaSpyRedondanceAndConfig : BinByte
    {
        public int NbMeasureRepetition
        {
            get
            {
                return (Value & 0x0F);
            }
        }

        public byte ConfigNumber
        {
            get
            {
                return (byte)(Value >> 4);
            }
        }

        public BinLoRaSpyRedondanceAndConfig() : base()
        {
        }

        public BinLoRaSpyRedondanceAndConfig(byte _value) : base(_value)
        {
        }
    }
}
