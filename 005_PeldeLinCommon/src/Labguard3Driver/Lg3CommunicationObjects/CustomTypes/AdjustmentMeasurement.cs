/*
 * Holds the reference, measured, error and uncertainty values of one adjustment point. Each value
 * has a float counterpart that converts to and from Lg3Float.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class AdjustmentMeasurement: ICustomType
    {
        /// <summary>
        /// All four values start as NaN, not zero, so a value that was never set can be told apart
        /// from a measured zero.
        /// </summary>
        public AdjustmentMeasurement()
        {
            Reference = Lg3Float.NaN;
            Measured = Lg3Float.NaN;
            Error = Lg3Float.NaN;
            Uncertainty = Lg3Float.NaN;
        }
        public Lg3Float Error { get; set; }
        public float ErrorFloat
        {
            get { return Error.ToFloat(); }
            set { Error = new Lg3Float(value); }
        }

        public Lg3Float Measured { get; set; }
        public float MeasuredFloat
        {
            get { return Measured.ToFloat(); }
            set {Measured = new Lg3Float(value);}
        }

        public Lg3Float Reference { get; set; }
        public float ReferenceFloat
        {
            get { return Reference.ToFloat(); }
            set { Reference = new Lg3Float(value); }
        }

        public Lg3Float Uncertainty { get; set; }
        public float UncertaintyFloat
        {
            get { return Uncertainty.ToFloat(); }
            set { Uncertainty = new Lg3Float(value); }
        }
    }
}
