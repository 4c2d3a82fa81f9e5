/*
 * A measurement made of a signed 16-bit value, a precision byte and a unit byte, handed to
 * Register in that order.
 */
namespace PeldeLin.Binary
{
    public class BinNanoSpyMeasure : AbstractBin
    {
        public BinInt16 Value { get; set; }

        public BinByte Precision { get; set; }

        public BinByte Unit { get; set; }

        public BinNanoSpyMeasure()
        {
            Value = new BinInt16();
            Precision = new BinByte();
            Unit = new BinByte();

            Register(new IBinReadableWritable[] { Value, Precision, Unit });
        }

        /// <summary>
        /// Registers the same three fields in the same order as the parameterless constructor, so
        /// both constructors build the same field sequence.
        /// </summary>
        public BinNanoSpyMeasure(short value, byte precision, byte unit)
        {
            Value = new BinInt16(value);
            Precision = new BinByte(precision);
            Unit = new BinByte(unit);

            Register(new IBinReadableWritable[] { Value, Precision, Unit });
        }

        public override string ToString()
        {
            return "Value:" + Value.Value + " Precision:" + Precision.Value + " Unit:" + Unit.Value;
        }
    }
}
