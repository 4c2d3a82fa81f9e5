/*
 * Carries one adjustment certificate: three polynomial coefficients, a date, error, uncertainty,
 * number and producer. Coefficients, error and uncertainty start as NaN, which marks them as
 * unset. Float properties convert to and from the Lg3 number types. Equation formats the
 * coefficients as a polynomial string, and GetGlobalUncertainty combines uncertainty and error by
 * the chosen method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class AdjustageCertificate: ICustomType
    {
        [NonSerialized]
        public const int MaximumCoeffs = 3;
        public Lg3ExtendedFloat[] Coefficients { get; set; } = new Lg3ExtendedFloat[MaximumCoeffs];

        /// <summary>
        /// The default is midnight UTC on January 1 of the current year, taken when the object is
        /// created.
        /// </summary>
        public DateTime Date { get; set; } = new DateTime(DateTime.UtcNow.Year, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public Lg3Float Error { get; set; } = Lg3Float.NaN;

        public string Number { get; set; } = string.Empty;

        public CertificateProducer Producer { get; set; }

        public Lg3Float Uncertainty { get; set; } = Lg3Float.NaN;

        /// <summary>
        /// Sets all three coefficients to NaN so that Equation skips them until real values are
        /// assigned.
        /// </summary>
        public AdjustageCertificate()
        {
            Coefficients[0] = Lg3ExtendedFloat.NaN;
            Coefficients[1] = Lg3ExtendedFloat.NaN;
            Coefficients[2] = Lg3ExtendedFloat.NaN;
        }

        #region Coefficients
        public Lg3ExtendedFloat Coefficient0
        {
            get { return Coefficients[0]; }
            set { Coefficients[0] = value; }
        }

        public Lg3ExtendedFloat Coefficient1
        {
            get { return Coefficients[1]; }
            set { Coefficients[1] = value; }
        }

        public Lg3ExtendedFloat Coefficient2
        {
            get { return Coefficients[2]; }
            set { Coefficients[2] = value; }
        }
        /// <summary>
        /// The getter builds a new array on each access, so changing that array does not change the
        /// certificate. The setter reads indexes 0 to 2, so the value must have at least three
        /// elements or it throws.
        /// </summary>
        public float[] CoefficientsFloat
        {
            get { return new float[] { Coefficients[0].ToFloat(), Coefficients[1].ToFloat(), Coefficients[2].ToFloat() }; }
            set
            {
                Coefficients[0] = new Lg3ExtendedFloat(value[0]);
                Coefficients[1] = new Lg3ExtendedFloat(value[1]);
                Coefficients[2] = new Lg3ExtendedFloat(value[2]);
            }
        }
        #endregion

        public float ErrorFloat
        {
            get { return Error.ToFloat(); }
            set { Error = new Lg3Float(value); }
        }

        /// <summary>
        /// Builds the string from the highest power down. It skips NaN and zero terms, and adds a
        /// '+' only before a positive term that follows an earlier one; negative numbers carry
        /// their own sign. Example: coefficients [1.5, -2, 3] give "y=3x²-2x+1.5". If all three are
        /// NaN or zero, the result is "y=". The numbers use the current culture's ToString.
        /// </summary>
        public string Equation
        {
            get
            {
                List<string> stringBuilder = new List<string>();
                stringBuilder.Add("y=");
                if (!float.IsNaN(CoefficientsFloat[2]) && CoefficientsFloat[2] != 0)
                {
                    stringBuilder.Add(CoefficientsFloat[2].ToString() + "x²");
                }
                if (!float.IsNaN(CoefficientsFloat[1]) && CoefficientsFloat[1] != 0)
                {
                    if (!float.IsNaN(CoefficientsFloat[2]) && CoefficientsFloat[2] != 0 && CoefficientsFloat[1] > 0) stringBuilder.Add("+");
                    stringBuilder.Add(CoefficientsFloat[1].ToString() + "x");
                }
                if (!float.IsNaN(CoefficientsFloat[0]) && CoefficientsFloat[0] != 0)
                {
                    if ((!float.IsNaN(CoefficientsFloat[2]) && CoefficientsFloat[2] != 0) ||
                        (!float.IsNaN(CoefficientsFloat[1]) && CoefficientsFloat[1] != 0))
                    {
                        if (CoefficientsFloat[0] > 0) stringBuilder.Add("+");
                    }
                    stringBuilder.Add(CoefficientsFloat[0].ToString());
                }

                return string.Join(string.Empty, stringBuilder.ToArray());
            }
        }

        /// <summary>
        /// Example with uncertainty -0.2 and error -0.1: STANDARD gives 0.2, GLOBAL gives 0.3, and
        /// UNCERTAINTY_CORRECTED_WITH_ERROR gives 0.1, because the error keeps its sign there. Any
        /// other method value leaves the result as NaN.
        /// </summary>
        public float GetGlobalUncertainty(UncertaintyMethod uncertaintyMethod)
        {
            float GlobalUncertainty = float.NaN;
            switch (uncertaintyMethod)
            {
                case UncertaintyMethod.STANDARD:
                    GlobalUncertainty = Math.Abs(UncertaintyFloat);
                    break;

                case UncertaintyMethod.GLOBAL:
                    GlobalUncertainty = Math.Abs(UncertaintyFloat) + Math.Abs(ErrorFloat);
                    break;

                case UncertaintyMethod.UNCERTAINTY_CORRECTED_WITH_ERROR:
                    GlobalUncertainty = Math.Abs(UncertaintyFloat) + ErrorFloat;
                    break;
            }

            return GlobalUncertainty;
        }

        public float UncertaintyFloat
        {
            get { return Uncertainty.ToFloat(); }
            set { Uncertainty = new Lg3Float(value); }
        }
    }
}
