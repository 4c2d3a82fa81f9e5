/*
 * Models a calibration certificate as XML-mappable properties: ambient conditions and tolerances,
 * client and laboratory identifiers, dates, three adjustment and six calibration measurements, and
 * three correction coefficients. Device-format numbers are kept as Lg3Float or Lg3ExtendedFloat.
 * Paired float properties carry the XML attributes and convert on each get and set, so values are
 * clamped and quantized by those types. Fixed-size arrays back numbered wrapper properties. Static
 * helpers pick one calibration level by an UncertaintyMethod rule, and instance overloads run them
 * on this certificate's own Calibrations.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    [XmlRoot("certificate")]
    public class Certificate : ICustomType
    {
        /// <summary>
        /// Fills every array slot. Coefficients start as the NaN encoding, which GetEquationType
        /// reads as no equation. Each adjustment and calibration gets a fresh object, so the
        /// numbered wrappers never return null on a new instance.
        /// </summary>
        public Certificate()
        {
            Coefficients[0] = Lg3ExtendedFloat.NaN;
            Coefficients[1] = Lg3ExtendedFloat.NaN;
            Coefficients[2] = Lg3ExtendedFloat.NaN;

            for (int i = 0; i < MaximumAdjustments; i++)
            {
                Adjustments[i] = new AdjustmentMeasurement();
            }

            for (int i = 0; i < MaximumCalibrations; i++)
            {
                Calibrations[i] = new CalibrationMeasurement();
            }
        }

        /// <summary>
        /// Sizes for the fixed arrays. Adjustments is allocated with MaximumLevels while the
        /// constructor loop counts to MaximumAdjustments; both are three.
        /// </summary>
        [NonSerialized] public const int MaximumAdjustments = 3;
        [NonSerialized] public const int MaximumCalibrations = 6;
        [NonSerialized] public const int MaximumCoeffs = 3;
        [NonSerialized] public const int MaximumLevels = 3;

        private const int MaxCategory = 3;

        [XmlAttribute("activated")]
        public bool Activated { get; set; } = true;

        [XmlArray("adjustments")]
        [XmlArrayItem("adjustment_measurement")]
        public AdjustmentMeasurement[] Adjustments { get; set; } = new AdjustmentMeasurement[MaximumLevels];

        /// <summary>
        /// The numbered wrappers index straight into the array, so they throw if Adjustments is
        /// replaced by an array shorter than three. Setting one replaces that element in the array.
        /// </summary>
        public AdjustmentMeasurement AdjustmentMeasurement1 { get => Adjustments[0]; set => Adjustments[0] = value; }
        public AdjustmentMeasurement AdjustmentMeasurement2 { get => Adjustments[1]; set => Adjustments[1] = value; }
        public AdjustmentMeasurement AdjustmentMeasurement3 { get => Adjustments[2]; set => Adjustments[2] = value; }

        /// <summary>
        /// The default 45 is stored with three decimals, as Value 45000 and Point 3.
        /// </summary>
        public Lg3Float AmbientHumidity { get; set; } = new Lg3Float(45f);

        /// <summary>
        /// Float view used for the XML attribute. Setting it goes through the Lg3Float constructor,
        /// so values above 99999 or below -99998 are clamped, and NaN round-trips through
        /// Lg3Float's NaN encoding.
        /// </summary>
        [XmlAttribute("ambient_humidity")]
        public float AmbiantHumidityFloat { get => AmbientHumidity.ToFloat(); set => AmbientHumidity = new Lg3Float(value); }

        public Lg3Float AmbientTemperature { get; set; } = new Lg3Float(25f);

        [XmlAttribute("ambient_temperature")]
        public float AmbientTemperatureFloat { get => AmbientTemperature.ToFloat(); set => AmbientTemperature = new Lg3Float(value); }

        public string CalibrationCertificateNumber { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to midnight on 1 January of the current UTC year, worked out when the instance
        /// is created.
        /// </summary>
        private DateTime calibrationCertificateDate = new DateTime(DateTime.UtcNow.Year, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public DateTime CalibrationCertificateDate
        {
            get => calibrationCertificateDate;
            // SpecifyKind relabels the value as UTC without shifting its clock time, so a local
            // 10:00 stays 10:00 and is then read as UTC.
            set
            {
                calibrationCertificateDate = value;
                calibrationCertificateDate = DateTime.SpecifyKind(calibrationCertificateDate, DateTimeKind.Utc);
            }
        }

        public string CalibrationDesignation { get; set; } = string.Empty;

        public CalibrationMeasurement[] Calibrations { get; set; } = new CalibrationMeasurement[MaximumCalibrations];

        public CalibrationMeasurement CalibrationMeasurement1 { get => Calibrations[0]; set => Calibrations[0] = value; }
        public CalibrationMeasurement CalibrationMeasurement2 { get => Calibrations[1]; set => Calibrations[1] = value; }
        public CalibrationMeasurement CalibrationMeasurement3 { get => Calibrations[2]; set => Calibrations[2] = value; }
        public CalibrationMeasurement CalibrationMeasurement4 { get => Calibrations[3]; set => Calibrations[3] = value; }
        public CalibrationMeasurement CalibrationMeasurement5 { get => Calibrations[4]; set => Calibrations[4] = value; }
        public CalibrationMeasurement CalibrationMeasurement6 { get => Calibrations[5]; set => Calibrations[5] = value; }

        public string CalibrationSerialNumber { get; set; } = string.Empty;

        public CertificateCalibration CertificateCalibration
        {
            // Each get builds a new wrapper holding the same Calibrations array reference. Edits
            // to its elements reach this certificate, but assigning a new array to the wrapper
            // does not.
            get => new CertificateCalibration()
            {
                Calibrations = this.Calibrations,
                SerialNumber = this.CalibrationSerialNumber,
                Designation = this.CalibrationDesignation,
                Date = this.calibrationCertificateDate,
                Number = this.CalibrationCertificateNumber
            };
            // Copies every field back, including the array reference, so the certificate then
            // shares the caller's array. The date is written to the backing field directly, so it
            // keeps whatever Kind it was given.
            set
            {
                this.Calibrations = value.Calibrations;
                this.CalibrationSerialNumber = value.SerialNumber;
                this.CalibrationDesignation = value.Designation;
                this.calibrationCertificateDate = value.Date;
                this.CalibrationCertificateNumber = value.Number;
            }
        }

        [XmlAttribute("client_id")]
        public string ClientId { get; set; } = string.Empty;

        [XmlAttribute("client_info")]
        public string ClientInfo { get; set; } = string.Empty;

        /// <summary>
        /// The index is the power of X: [2] multiplies X², [1] multiplies X and [0] is the
        /// constant, matching how Equation maps them to A, B and C.
        /// </summary>
        public Lg3ExtendedFloat[] Coefficients { get; set; } = new Lg3ExtendedFloat[MaximumCoeffs];

        public Lg3ExtendedFloat Coefficient0 { get => Coefficients[0]; set => Coefficients[0] = value; }
        public Lg3ExtendedFloat Coefficient1 { get => Coefficients[1]; set => Coefficients[1] = value; }
        public Lg3ExtendedFloat Coefficient2 { get => Coefficients[2]; set => Coefficients[2] = value; }

        /// <summary>
        /// The getter returns a new array on each call, so changing that array leaves Coefficients
        /// untouched. The setter reads only the first three elements and needs at least three.
        /// </summary>
        public float[] CoefficientsFloat
        {
            get => new float[] { Coefficients[0].ToFloat(), Coefficients[1].ToFloat(), Coefficients[2].ToFloat() };
            set
            {
                Coefficients[0] = new Lg3ExtendedFloat(value[0]);
                Coefficients[1] = new Lg3ExtendedFloat(value[1]);
                Coefficients[2] = new Lg3ExtendedFloat(value[2]);
            }
        }

        public string CofracNumber { get; set; } = string.Empty;

        [XmlAttribute("is_cofrac")]
        public bool Cofrac { get; set; } = false;

        /// <summary>
        /// CertificateValidity carries the same attribute name with the same default of 30.
        /// </summary>
        [XmlAttribute("warn_ndays_before_expiration")]
        public byte DateEndDays { get; set; } = 30;

        [XmlAttribute("date")]
        public DateTime Date { 
            get => date;
            set
            {
                date = value;
                date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }
        private DateTime date = new DateTime(DateTime.UtcNow.Year, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The getter converts each coefficient to float, with NaN for unused terms. The setter
        /// re-encodes through Lg3ExtendedFloat, which clamps to about ±999999.9 and keeps at most
        /// seven significant digits.
        /// </summary>
        public CertificateEquation Equation
        {
            get => new CertificateEquation()
            {
                CoefA = Coefficients[2].ToFloat(),
                CoefB = Coefficients[1].ToFloat(),
                CoefC = Coefficients[0].ToFloat()
            };

            set
            {
                Coefficients[2] = new Lg3ExtendedFloat(value.CoefA);
                Coefficients[1] = new Lg3ExtendedFloat(value.CoefB);
                Coefficients[0] = new Lg3ExtendedFloat(value.CoefC);
            }
        }

        public Lg3Float HumidityEMT { get; set; } = new Lg3Float(0.2f);

        [XmlAttribute("ambient_humidity_mpd")]
        public float HumidityEMTFloat { get => HumidityEMT.ToFloat(); set => HumidityEMT = new Lg3Float(value); }

        [XmlAttribute("k_param")]
        public byte KParam { get; set; } = 2;

        [XmlAttribute("laboratory_id")]
        public string LaboId { get; set; } = string.Empty;

        [XmlAttribute("laboratory_name")]
        public string LaboName { get; set; } = string.Empty;

        [XmlAttribute("number")]
        public string Number { get; set; } = string.Empty;

        public byte[] Reserved { get; set; } = new byte[0];

        public Lg3Float TemperatureEMT { get; set; } = new Lg3Float(0.5f);

        [XmlAttribute("ambient_temperature_mpd")]
        public float TemperatureEMTFloat { get => TemperatureEMT.ToFloat(); set => TemperatureEMT = new Lg3Float(value); }

        [XmlAttribute("template")]
        public byte Template { get; set; } = 255;

        [XmlAttribute("user")]
        public string User { get; set; } = string.Empty;

        [XmlAttribute("ValidityPeriod")]
        public UInt32 ValidityPeriod { get; set; } = 12;

        /// <summary>
        /// Scans every calibration and copies the uncertainty, error and set point of the level
        /// with the largest score under the method. OFF, GLOBAL and CUSTOM score |u|+|e|, STANDARD
        /// scores |u|, and UNCERTAINTY_CORRECTED_WITH_ERROR scores the signed u+e. A strict
        /// comparison keeps the first of equal scores. With levels (u 0.1, e -0.3) and (u 0.2, e
        /// 0.1), GLOBAL picks index 0 (0.4 beats 0.3), while the corrected method picks index 1,
        /// because -0.2 is not above zero.
        /// </summary>
        public static bool GetWorstUncertaintyAndError(UncertaintyMethod uncertaintyMethod, float customUncertainty, CalibrationMeasurement[] calibrations, out float uncertainty, out float error, out float setPoint, out int levelIndex)
        {
            bool ret = true;
            uncertainty = 0.0f;
            error = 0.0f;
            setPoint = 0.0f;
            // Int32.MinValue marks that no level was picked. It remains when every score is zero
            // or below or every entry is null, and the other outputs then stay at zero.
            levelIndex = Int32.MinValue;

            // A null array returns false with the zeroed outputs.
            if (calibrations == null)
                return false;
            float maxUncertainty = 0.0f; //Uncertainty + Error
            for (int i = 0; i < calibrations.Length; i++)
            {
                switch (uncertaintyMethod)
                {
                    case UncertaintyMethod.OFF:
                    case UncertaintyMethod.GLOBAL:
                    case UncertaintyMethod.CUSTOM:
                        if (calibrations[i] != null && (Math.Abs(calibrations[i].UncertaintyFloat) + Math.Abs(calibrations[i].ErrorFloat)) > maxUncertainty)
                        {
                            uncertainty = calibrations[i].UncertaintyFloat;
                            error = calibrations[i].ErrorFloat;
                            setPoint = calibrations[i].SetPointFloat;
                            levelIndex = i;
                            maxUncertainty = Math.Abs(uncertainty) + Math.Abs(error);
                        }
                        break;
                    // Error and set point are copied from the chosen level but play no part in
                    // choosing it.
                    case UncertaintyMethod.STANDARD:
                        if (calibrations[i] != null && Math.Abs(calibrations[i].UncertaintyFloat) > uncertainty)
                        {
                            uncertainty = calibrations[i].UncertaintyFloat;
                            error = calibrations[i].ErrorFloat;
                            setPoint = calibrations[i].SetPointFloat;
                            levelIndex = i;
                        }
                        break;
                    case UncertaintyMethod.UNCERTAINTY_CORRECTED_WITH_ERROR:
                        if (calibrations[i] != null && (calibrations[i].UncertaintyFloat + calibrations[i].ErrorFloat) > maxUncertainty)
                        {
                            uncertainty = calibrations[i].UncertaintyFloat;
                            error = calibrations[i].ErrorFloat;
                            setPoint = calibrations[i].SetPointFloat;
                            levelIndex = i;
                            maxUncertainty = uncertainty + error;
                        }
                        break;
                    // An unrecognised method clears the result flag, but the loop keeps going. An
                    // empty array never enters the switch, so it returns true.
                    default:
                        ret = false;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Runs the static scan on this certificate's Calibrations, and that call overwrites every
        /// output.
        /// </summary>
        public bool GetWorstUncertaintyAndError(UncertaintyMethod uncertaintyMethod, float customUncertainty, out float uncertainty, out float error, out float setPoint, out int levelIndex)
        {
            uncertainty = 0.0f;
            error = 0.0f;
            setPoint = 0.0f;
            levelIndex = Int32.MinValue;

            return GetWorstUncertaintyAndError(uncertaintyMethod, customUncertainty, Calibrations, out uncertainty, out error, out setPoint, out levelIndex);
        }

        /// <summary>
        /// Like GetWorstUncertaintyAndError, but the outputs are shaped per method. OFF gives NaN
        /// values at level 0. STANDARD keeps the largest |u| and sets error to NaN. GLOBAL picks
        /// the largest |u|+|e|. CUSTOM returns customUncertainty at level 0 without reading the
        /// levels. UNCERTAINTY_CORRECTED_WITH_ERROR picks the largest |u+e|. OFF and CUSTOM take
        /// effect only when the array has at least one element.
        /// </summary>
        public static bool GetUncertaintyAndError(UncertaintyMethod uncertaintyMethod, float customUncertainty, CalibrationMeasurement[] calibrations, out float uncertainty, out float error, out float setPoint, out int levelIndex)
        {
            bool ret = true;
            float maxUncertainty = 0.0f; //Uncertainty + Error
            uncertainty = 0.0f;
            error = 0.0f;
            // The set point starts as NaN, so it stays NaN when no level is chosen.
            setPoint = float.NaN;
            levelIndex = Int32.MinValue;

            if (calibrations != null)
            {
                for (int i = 0; i < calibrations.Length; i++)
                {
                    switch (uncertaintyMethod)
                    {
                        case UncertaintyMethod.OFF:
                            uncertainty = float.NaN;
                            error = float.NaN;
                            setPoint = float.NaN;
                            levelIndex = 0;
                            break;
                        case UncertaintyMethod.STANDARD:
                            if (calibrations[i] != null && Math.Abs(calibrations[i].UncertaintyFloat) > uncertainty)
                            {
                                uncertainty = calibrations[i].UncertaintyFloat;
                                setPoint = calibrations[i].SetPointFloat;
                                levelIndex = i;
                            }
                            error = float.NaN;
                            break;
                        case UncertaintyMethod.GLOBAL:
                            if (calibrations[i] != null && (Math.Abs(calibrations[i].UncertaintyFloat) + Math.Abs(calibrations[i].ErrorFloat)) > maxUncertainty)
                            {
                                uncertainty = calibrations[i].UncertaintyFloat;
                                error = calibrations[i].ErrorFloat;
                                setPoint = calibrations[i].SetPointFloat;
                                levelIndex = i;
                                maxUncertainty = Math.Abs(uncertainty) + Math.Abs(error);
                            }
                            break;
                        case UncertaintyMethod.CUSTOM:
                            uncertainty = customUncertainty;
                            error = float.NaN;
                            setPoint = float.NaN;
                            levelIndex = 0;
                            break;
                        case UncertaintyMethod.UNCERTAINTY_CORRECTED_WITH_ERROR:
                            // Compares magnitudes but stores the signed sum, so a level with u+e
                            // of -0.4 replaces one with 0.3.
                            if (calibrations[i] != null && Math.Abs(calibrations[i].UncertaintyFloat + calibrations[i].ErrorFloat) > Math.Abs(maxUncertainty))
                            {
                                uncertainty = calibrations[i].UncertaintyFloat;
                                error = calibrations[i].ErrorFloat;
                                setPoint = calibrations[i].SetPointFloat;
                                levelIndex = i;
                                maxUncertainty = uncertainty + error;
                            }
                            break;
                        default:
                            ret = false;
                            break;
                    }
                }
            }
            else
            {
                ret = false;
            }

            // Magnitudes below 0.001 become NaN, including the zero left when nothing was picked;
            // NaN fails the comparison and stays NaN. So GLOBAL over all-zero levels gives NaN
            // uncertainty, NaN error, NaN set point and level Int32.MinValue.
            if (Math.Abs(uncertainty) < 0.001)
                uncertainty = float.NaN;
            if (Math.Abs(error) < 0.001)
                error = float.NaN;

            return ret;
        }


        /// <summary>
        /// Collapses one uncertainty and error pair into a single figure using the same per-method
        /// rules. For u 0.2 and e -0.05, STANDARD gives 0.2, GLOBAL gives 0.25, and
        /// UNCERTAINTY_CORRECTED_WITH_ERROR gives 0.15 because the error keeps its sign. CUSTOM
        /// returns customUncertainty, OFF and unlisted methods give 0, and NaN inputs give NaN.
        /// </summary>
        public static float GetGlobalUncertainty(UncertaintyMethod uncertaintyMethod, float customUncertainty, float uncertainty, float error)
        {
            float maxUncertainty = 0.0f; //Uncertainty + Error

            switch (uncertaintyMethod)
            {
                case UncertaintyMethod.STANDARD:
                    maxUncertainty = Math.Abs(uncertainty);
                    break;
                case UncertaintyMethod.GLOBAL:
                    maxUncertainty = Math.Abs(uncertainty) + Math.Abs(error);
                    break;
                case UncertaintyMethod.CUSTOM:
                    maxUncertainty = customUncertainty;
                    break;
                case UncertaintyMethod.UNCERTAINTY_CORRECTED_WITH_ERROR:
                    maxUncertainty = Math.Abs(uncertainty) + error;
                    break;
            }

            return maxUncertainty;
        }


        /// <summary>
        /// Instance form that runs the static version on this certificate's Calibrations.
        /// </summary>
        public bool GetUncertaintyAndError(UncertaintyMethod uncertaintyMethod, float customUncertainty, out float uncertainty, out float error, out float setPoint, out int levelIndex)
        {
            return GetUncertaintyAndError(uncertaintyMethod, customUncertainty, Calibrations, out uncertainty, out error, out setPoint, out levelIndex);
        }

        /// <summary>
        /// Starts from the constructor defaults, stamps the current UTC time into the date field,
        /// and sets Template to 0 instead of the default 255. The string and ValidityPeriod
        /// assignments repeat the defaults.
        /// </summary>
        public static Certificate BuildEmptyCertificate()
        {
            Certificate certificate = new Certificate()
            {
                CalibrationCertificateNumber = string.Empty,
                CalibrationDesignation = string.Empty,
                CalibrationSerialNumber = string.Empty,
                ClientId = string.Empty,
                ClientInfo = string.Empty,
                CofracNumber = string.Empty,
                date = DateTime.UtcNow,
                ValidityPeriod = 12,
                LaboId = string.Empty,
                LaboName = string.Empty,
                Number = string.Empty,
                Template = 0,
                User = string.Empty
            };
            return certificate;
        }

        /// <summary>
        /// Takes the degree from the highest coefficient that is not the NaN encoding: [2] gives
        /// DEG_TWO, otherwise [1] gives DEG_ONE, otherwise [0] gives DEG_AFFINE, and all three NaN
        /// gives NONE.
        /// </summary>
        public EquationType GetEquationType()
        {
            EquationType res = EquationType.NONE;

            if (!Coefficients[2].IsNaN())
                res = EquationType.DEG_TWO;
            else if (!Coefficients[1].IsNaN())
                res = EquationType.DEG_ONE;
            else if (!Coefficients[0].IsNaN())
                res = EquationType.DEG_AFFINE;

            return res;
        }
    }

    /// <summary>
    /// Groups the calibrator's details with the calibration levels.
    /// Certificate.CertificateCalibration builds this object and reads it back.
    /// </summary>
    public class CertificateCalibration
    {
        public CalibrationMeasurement[] Calibrations { get; set; }

        [XmlAttribute("calibrator_certificate_date")]
        public DateTime Date { get; set; }

        [XmlAttribute("calibrator_reference")]
        public string Designation { get; set; }

        [XmlAttribute("calibrator_certificate_number")]
        public string Number { get; set; }

        [XmlAttribute("calibrator_serial_number")]
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// Holds the coefficients of A·X² + B·X + C as Lg3ExtendedFloat fields behind float properties,
    /// so setting a value quantizes it.
    /// </summary>
    public class CertificateEquation
    {
        /// <summary>
        /// Unset fields hold the default struct (Value 0, Point 0, Sign false), which reads as 0
        /// rather than NaN.
        /// </summary>
        private Lg3ExtendedFloat coefA;
        private Lg3ExtendedFloat coefB;
        private Lg3ExtendedFloat coefC;

        [XmlAttribute("a")]
        public float CoefA { get => coefA.ToFloat(); set => coefA = new Lg3ExtendedFloat(value); }

        [XmlAttribute("b")]
        public float CoefB { get => coefB.ToFloat(); set => coefB = new Lg3ExtendedFloat(value); }

        [XmlAttribute("c")]
        public float CoefC { get => coefC.ToFloat(); set => coefC = new Lg3ExtendedFloat(value); }

        /// <summary>
        /// Builds text from whichever coefficients are not NaN. When B is NaN only A is returned,
        /// whatever C holds. When only C is NaN, A and B are printed as a linear form with A
        /// multiplying X. "+ " is added only before non-negative terms, because a negative term
        /// prints its own minus sign, so A NaN, B 2 and C -1 gives "2 * X -1".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (coefA.IsNaN() && coefB.IsNaN())   return coefC.IsNaN() ? string.Empty : coefC.ToString();
            else if (coefA.IsNaN())   return (coefB.ToString() + " * X " + (coefC.ToFloat() >= 0 ? "+ " : string.Empty) + coefC.ToString());
            else if (coefB.IsNaN())   return coefA.ToString();
            else if (coefC.IsNaN())   return (coefA.ToString() + " * X " + (coefB.ToFloat() >= 0 ? "+ " : string.Empty) + coefB.ToString());
            else
            {
                // With all three present, the quadratic form is built piece by piece.
                sb.Append(coefA.ToString() + " * X² ");
                sb.Append(coefB.ToFloat() >= 0 ? "+ " : string.Empty);
                sb.Append(coefB.ToString() + " * X");
                sb.Append(coefC.ToFloat() >= 0 ? "+ " : string.Empty);
                sb.Append(coefC.ToString());
            }

            return sb.ToString();
        }
    }

    public class CertificateReadOnly : BaseCertificateReadOnly
    {
    }

    /// <summary>
    /// Validity settings carried on their own. The attribute names and the defaults of 30 and 12
    /// match Certificate's, though ValidityPeriod is a byte here.
    /// </summary>
    public class CertificateValidity : ICustomType
    {
        [XmlAttribute("warn_ndays_before_expiration")]
        public byte DateEndDays { get; set; } = 30;

        [XmlAttribute("ValidityPeriod")]
        public byte ValidityPeriod { get; set; } = 12;
    }

    /// <summary>
    /// The default date comes from CTimeConverter applied to a C time value of zero.
    /// </summary>
    public class CertificateValidityReadOnly : ICustomType
    {
        [XmlAttribute("date")]
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(timet: 0);
    }

    public class CorrectionActivation : ICustomType
    {
        [XmlAttribute("activation")]
        public bool Activation { get; set; }
    }

    public class CorrectionActivationReadOnly : ICustomType
    {
        [XmlAttribute("date")]
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(timet: 0);
    }

    /// <summary>
    /// Reserved defaults to an empty array rather than null.
    /// </summary>
    public class EthernetConfiguration : ICustomType
    {
        public string MacAddress { get; set; } = string.Empty;

        public byte[] Reserved { get; set; } = new byte[0];
    }
}
