/*
 * Describes a calibration certificate whose error and uncertainty are kept as Lg3Float values. For
 * XML serialization, these two are exposed as float attributes alongside producer, date and
 * number. GetGlobalUncertainty combines the two stored values according to the chosen method.
 */
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;
using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class CalibrationCertificate : ICustomType
    {
        [XmlAttribute("error")]
        public float ErrorFloat
        {
            get { return Error.ToFloat(); }
            set { Error = new Lg3Float(value); }
        }

        [XmlAttribute("producer")]
        public CertificateProducer Producer { get; set; }

        [XmlAttribute("Uncertainty")]
        public float UncertaintyFloat
        {
            get { return Uncertainty.ToFloat(); }
            set { Uncertainty = new Lg3Float(value); }
        }

        /// <summary>
        /// With uncertainty -0.2 and error -0.1, STANDARD gives 0.2 and GLOBAL gives 0.3.
        /// UNCERTAINTY_CORRECTED_WITH_ERROR gives 0.1 because the error keeps its sign. Any other
        /// method leaves NaN.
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

        [XmlAttribute("date")]
        public DateTime Date { get; set; } = new DateTime(DateTime.UtcNow.Year, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Error and Uncertainty start as Lg3Float.NaN until a value is assigned directly or
        /// through the float properties.
        /// </summary>
        public Lg3Float Error { get; set; } = Lg3Float.NaN;

        [XmlAttribute("number")]
        public string Number { get; set; } = string.Empty;

        public Lg3Float Uncertainty { get; set; } = Lg3Float.NaN;
    }
}
