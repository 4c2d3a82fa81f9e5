/*
 * A byte whose one-argument constructor caps the value at 10, so 25 becomes 10.
 */
namespace PeldeLin.Binary
{
    public class BinLoRaSpyRedondance : BinByte
    {
        public BinLoRaSpyRedondance() : base()
        {
        }

        public BinLoRaSpyRedondance(byte _value) : base(_value)
        {
            if (Value > 10)
            {
                Value = 10;
            }
        }
    }
}
