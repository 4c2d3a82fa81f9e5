/*
 * Defines the binary forms of a calibration certificate and of its adjustment and calibration
 * points, each an AbstractBin that lists its fields through Register. Every class offers up to
 * three constructors, and each ends in RegisterAll: one with default fields, one that also calls
 * Read on a byte array, and one that converts a Labguard3Driver CustomTypes object.
 * BinLbgCertificate is built from the other types, so building it from a Certificate runs the
 * converting constructors of BinLbgAdjustementMeasurement, BinLbgCalibrationMeasurement and
 * BinLbgCertificateCalibration for its nested members.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    /// <summary>
    /// One calibration point as five floats, which RegisterAll passes to Register in the order
    /// SetPoint, Reference, Measured, Error, Uncertainty for every constructor.
    /// </summary>
    public class BinLbgCalibrationMeasurement : AbstractBin
    {
        public BinLbg3Float SetPoint { get; set; }
        public BinLbg3Float Reference { get; set; }
        public BinLbg3Float Measured { get; set; }
        public BinLbg3Float Error { get; set; }
        public BinLbg3Float Uncertainty { get; set; }

        public BinLbgCalibrationMeasurement()
        {
            SetPoint = new BinLbg3Float();
            Reference = new BinLbg3Float();
            Measured = new BinLbg3Float();
            Error = new BinLbg3Float();
            Uncertainty = new BinLbg3Float();

            RegisterAll();
        }

        /// <summary>
        /// Creates the same default floats as the parameterless constructor and registers them
        /// before Read, so Read runs on a fully registered field list.
        /// </summary>
        public BinLbgCalibrationMeasurement(byte[] payload)
        {
            SetPoint = new BinLbg3Float();
            Reference = new BinLbg3Float();
            Measured = new BinLbg3Float();
            Error = new BinLbg3Float();
            Uncertainty = new BinLbg3Float();

            RegisterAll();

            Read(payload);
        }

        /// <summary>
        /// Wraps each source value in a new BinLbg3Float before registering. A null
        /// calibrationMeasurement throws NullReferenceException on the first property access, and
        /// so does a null entry in the list that BinLbgCertificateCalibration converts.
        /// </summary>
        public BinLbgCalibrationMeasurement(Labguard3Driver.Lg3CommunicationObjects.CustomTypes.CalibrationMeasurement calibrationMeasurement)
        {
            SetPoint = new BinLbg3Float(calibrationMeasurement.Reference);
            Reference = new BinLbg3Float(calibrationMeasurement.Reference);
            Measured = new BinLbg3Float(calibrationMeasurement.Measured);
            Error = new BinLbg3Float(calibrationMeasurement.Error);
            Uncertainty = new BinLbg3Float(calibrationMeasurement.Uncertainty);

            RegisterAll();
        }

        /// <summary>
        /// This is the one place that fixes the registered fields. A new field has to be created in
        /// each constructor and added here, otherwise Register never receives it.
        /// </summary>
        private void RegisterAll()
        {
            Register(SetPoint, Reference, Measured, Error, Uncertainty);
        }
    }

    /// <summary>
    /// An adjustment point has the calibration point's layout without SetPoint: four floats
    /// registered as Reference, Measured, Error, Uncertainty.
    /// </summary>
    public class BinLbgAdjustementMeasurement : AbstractBin
    {
        public BinLbg3Float Reference { get; set; }
        public BinLbg3Float Measured { get; set; }
        public BinLbg3Float Error { get; set; }
        public BinLbg3Float Uncertainty { get; set; }

        public BinLbgAdjustementMeasurement()
        {
            Reference = new BinLbg3Float();
            Measured = new BinLbg3Float();
            Error = new BinLbg3Float();
            Uncertainty = new BinLbg3Float();

            RegisterAll();
        }

        /// <summary>
        /// Default floats come first, then RegisterAll, then Read, the same order as the other
        /// byte-array constructors.
        /// </summary>
        public BinLbgAdjustementMeasurement(byte[] payload)
        {
            Reference = new BinLbg3Float();
            Measured = new BinLbg3Float();
            Error = new BinLbg3Float();
            Uncertainty = new BinLbg3Float();

            RegisterAll();

            Read(payload);
        }

        /// <summary>
        /// Converts each of the four source values into its own BinLbg3Float. A null
        /// adjustmentMeasurement throws NullReferenceException.
        /// </summary>
        public BinLbgAdjustementMeasurement(AdjustmentMeasurement adjustmentMeasurement)
        {
            Reference = new BinLbg3Float(adjustmentMeasurement.Reference);
            Measured = new BinLbg3Float(adjustmentMeasurement.Measured);
            Error = new BinLbg3Float(adjustmentMeasurement.Error);
            Uncertainty = new BinLbg3Float(adjustmentMeasurement.Uncertainty);

            RegisterAll();
        }

        /// <summary>
        /// Registers four entries, one fewer than BinLbgCalibrationMeasurement, because this class
        /// has no SetPoint field.
        /// </summary>
        private void RegisterAll()
        {
            Register(Reference, Measured, Error, Uncertainty);
        }
    }

    /// <summary>
    /// A full certificate as 34 registered fields. Nested AbstractBin objects, such as the
    /// measurement points and CertificateCalibration, are passed to Register as single entries next
    /// to the plain booleans, bytes, floats, dates and designations.
    /// </summary>
    public class BinLbgCertificate : AbstractBin
    {
        public BinBoolean Activated { get; set; }
        /// <summary>
        /// The measurement points are fixed-count properties, three for adjustment and six for
        /// calibration. CertificateCalibration.Calibrations, in contrast, is a list whose length
        /// follows the source list it is built from.
        /// </summary>
        public BinLbgAdjustementMeasurement AdjustementMeasurement1 { get; set; }
        public BinLbgAdjustementMeasurement AdjustementMeasurement2 { get; set; }
        public BinLbgAdjustementMeasurement AdjustementMeasurement3 { get; set; }
        public BinLbg3Float AmbientHumidity { get; set; }
        public BinLbg3Float AmbientTemperature { get; set; }
        public BinDateTime CalibrationCertificateDate { get; set; }
        public BinLbgDesignation CalibrationCertificateNumber { get; set; }
        public BinLbgDesignation CalibrationDesignation { get; set; }
        public BinLbgCalibrationMeasurement CalibrationMeasurement1 { get; set; }
        public BinLbgCalibrationMeasurement CalibrationMeasurement2 { get; set; }
        public BinLbgCalibrationMeasurement CalibrationMeasurement3 { get; set; }
        public BinLbgCalibrationMeasurement CalibrationMeasurement4 { get; set; }
        public BinLbgCalibrationMeasurement CalibrationMeasurement5 { get; set; }
        public BinLbgCalibrationMeasurement CalibrationMeasurement6 { get; set; }
        public BinLbgDesignation CalibrationSerialNumber { get; set; }
        public BinLbgCertificateCalibration CertificateCalibration { get; set; }
        public BinLbgDesignation ClientId { get; set; }
        public BinLbgDesignation ClientInfo { get; set; }
        /// <summary>
        /// The three coefficients use BinLbg3ExtendedFloat rather than the BinLbg3Float used for
        /// the ambient and EMT values.
        /// </summary>
        public BinLbg3ExtendedFloat Coefficient0 { get; set; }
        public BinLbg3ExtendedFloat Coefficient1 { get; set; }
        public BinLbg3ExtendedFloat Coefficient2 { get; set; }
        public BinBoolean Cofrac { get; set; }
        public BinLbgDesignation CofracNumber { get; set; }
        public BinDateTime Date { get; set; }
        /// <summary>
        /// DateEndDays, KParam and Template are single BinByte values, each taken from the matching
        /// Certificate member.
        /// </summary>
        public BinByte DateEndDays { get; set; }
        public BinLbg3Float HumidityEMT { get; set; }
        public BinByte KParam { get; set; }
        public BinLbgDesignation LaboId { get; set; }
        public BinLbgDesignation Number { get; set; }
        public BinLbg3Float TemperatureEMT { get; set; }
        public BinByte Template { get; set; }
        public BinLbgDesignation User { get; set; }
        /// <summary>
        /// ValidityPeriod is the only BinUInt32 field.
        /// </summary>
        public BinUInt32 ValidityPeriod { get; set; }
        /// <summary>
        /// Every field gets a default instance, including a CertificateCalibration whose
        /// Calibrations list starts empty, so no property is null when RegisterAll runs.
        /// </summary>
        public BinLbgCertificate()
        {
            Activated = new BinBoolean();
            AdjustementMeasurement1 = new BinLbgAdjustementMeasurement();
            AdjustementMeasurement2 = new BinLbgAdjustementMeasurement();
            AdjustementMeasurement3 = new BinLbgAdjustementMeasurement();
            AmbientHumidity = new BinLbg3Float();
            AmbientTemperature = new BinLbg3Float();
            CalibrationCertificateDate = new BinDateTime();
            CalibrationCertificateNumber = new BinLbgDesignation();
            CalibrationDesignation = new BinLbgDesignation();
            CalibrationMeasurement1 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement2 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement3 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement4 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement5 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement6 = new BinLbgCalibrationMeasurement();
            CalibrationSerialNumber = new BinLbgDesignation();
            CertificateCalibration = new BinLbgCertificateCalibration();
            ClientId = new BinLbgDesignation();
            ClientInfo = new BinLbgDesignation();
            Coefficient0 = new BinLbg3ExtendedFloat();
            Coefficient1 = new BinLbg3ExtendedFloat();
            Coefficient2 = new BinLbg3ExtendedFloat();
            Cofrac = new BinBoolean();
            CofracNumber = new BinLbgDesignation();
            Date = new BinDateTime();
            DateEndDays = new BinByte();
            HumidityEMT = new BinLbg3Float();
            KParam = new BinByte();
            LaboId = new BinLbgDesignation();
            Number = new BinLbgDesignation();
            TemperatureEMT = new BinLbg3Float();
            Template = new BinByte();
            User = new BinLbgDesignation();
            ValidityPeriod = new BinUInt32();

            // Runs last, so Register receives the instances assigned above.
            RegisterAll();
        }
        /// <summary>
        /// Converts the certificate member by member, and each nested member goes through its own
        /// converting constructor. For example, a CertificateCalibration holding 3 measurements
        /// gives a Calibrations list of 3 BinLbgCalibrationMeasurement with 5 floats each. A null
        /// certificate, or a null measurement or CertificateCalibration member, throws
        /// NullReferenceException.
        /// </summary>
        public BinLbgCertificate(Certificate certificate)
        {
            Activated = new BinBoolean(certificate.Activated);
            AdjustementMeasurement1 = new BinLbgAdjustementMeasurement(certificate.AdjustmentMeasurement1);
            AdjustementMeasurement2 = new BinLbgAdjustementMeasurement(certificate.AdjustmentMeasurement2);
            AdjustementMeasurement3 = new BinLbgAdjustementMeasurement(certificate.AdjustmentMeasurement3);
            AmbientHumidity = new BinLbg3Float(certificate.AmbientHumidity);
            AmbientTemperature = new BinLbg3Float(certificate.AmbientTemperature);
            CalibrationCertificateDate = new BinDateTime(certificate.CalibrationCertificateDate);
            CalibrationCertificateNumber = new BinLbgDesignation(certificate.CalibrationCertificateNumber);
            CalibrationDesignation = new BinLbgDesignation(certificate.CalibrationDesignation);
            CalibrationMeasurement1 = new BinLbgCalibrationMeasurement(certificate.CalibrationMeasurement1);
            CalibrationMeasurement2 = new BinLbgCalibrationMeasurement(certificate.CalibrationMeasurement2);
            CalibrationMeasurement3 = new BinLbgCalibrationMeasurement(certificate.CalibrationMeasurement3);
            CalibrationMeasurement4 = new BinLbgCalibrationMeasurement(certificate.CalibrationMeasurement4);
            CalibrationMeasurement5 = new BinLbgCalibrationMeasurement(certificate.CalibrationMeasurement5);
            CalibrationMeasurement6 = new BinLbgCalibrationMeasurement(certificate.CalibrationMeasurement6);
            CalibrationSerialNumber = new BinLbgDesignation(certificate.CalibrationDesignation);
            // Delegates to BinLbgCertificateCalibration's converting constructor, which builds its
            // own list and registers its own five fields.
            CertificateCalibration = new BinLbgCertificateCalibration(certificate.CertificateCalibration);
            ClientId = new BinLbgDesignation(certificate.ClientId);
            ClientInfo = new BinLbgDesignation(certificate.ClientInfo);
            Coefficient0 = new BinLbg3ExtendedFloat(certificate.Coefficient0);
            Coefficient1 = new BinLbg3ExtendedFloat(certificate.Coefficient1);
            Coefficient2 = new BinLbg3ExtendedFloat(certificate.Coefficient2);
            Cofrac = new BinBoolean(certificate.Cofrac);
            CofracNumber = new BinLbgDesignation(certificate.CofracNumber);
            Date = new BinDateTime(certificate.Date);
            DateEndDays = new BinByte(certificate.DateEndDays);
            HumidityEMT = new BinLbg3Float(certificate.HumidityEMT);
            KParam = new BinByte(certificate.KParam);
            LaboId = new BinLbgDesignation(certificate.LaboId);
            Number = new BinLbgDesignation(certificate.Number);
            TemperatureEMT = new BinLbg3Float(certificate.TemperatureEMT);
            Template = new BinByte(certificate.Template);
            User = new BinLbgDesignation(certificate.User);
            ValidityPeriod = new BinUInt32(certificate.ValidityPeriod);

            RegisterAll();
        }
        /// <summary>
        /// Builds the same default instances as the parameterless constructor, registers them, then
        /// calls Read on data, so parsed and empty certificates share one field list.
        /// </summary>
        public BinLbgCertificate(byte[] data)
        {
            Activated = new BinBoolean();
            AdjustementMeasurement1 = new BinLbgAdjustementMeasurement();
            AdjustementMeasurement2 = new BinLbgAdjustementMeasurement();
            AdjustementMeasurement3 = new BinLbgAdjustementMeasurement();
            AmbientHumidity = new BinLbg3Float();
            AmbientTemperature = new BinLbg3Float();
            CalibrationCertificateDate = new BinDateTime();
            CalibrationCertificateNumber = new BinLbgDesignation();
            CalibrationDesignation = new BinLbgDesignation();
            CalibrationMeasurement1 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement2 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement3 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement4 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement5 = new BinLbgCalibrationMeasurement();
            CalibrationMeasurement6 = new BinLbgCalibrationMeasurement();
            CalibrationSerialNumber = new BinLbgDesignation();
            // An empty CertificateCalibration whose inner fields are registered by its own
            // constructor; here it counts as one entry in this class's Register call.
            CertificateCalibration = new BinLbgCertificateCalibration();
            ClientId = new BinLbgDesignation();
            ClientInfo = new BinLbgDesignation();
            Coefficient0 = new BinLbg3ExtendedFloat();
            Coefficient1 = new BinLbg3ExtendedFloat();
            Coefficient2 = new BinLbg3ExtendedFloat();
            Cofrac = new BinBoolean();
            CofracNumber = new BinLbgDesignation();
            Date = new BinDateTime();
            DateEndDays = new BinByte();
            HumidityEMT = new BinLbg3Float();
            KParam = new BinByte();
            LaboId = new BinLbgDesignation();
            Number = new BinLbgDesignation();
            TemperatureEMT = new BinLbg3Float();
            Template = new BinByte();
            User = new BinLbgDesignation();
            ValidityPeriod = new BinUInt32();

            RegisterAll();

            // Read follows RegisterAll; calling it earlier would run it before any of the 34
            // fields is registered.
            Read(data);
        }

        /// <summary>
        /// Lists all 34 properties in declaration order, which is alphabetical. Every constructor
        /// ends here, so a new property must be created in all three constructors and inserted at
        /// the intended position in this call, which fixes the order that Register receives.
        /// </summary>
        private void RegisterAll()
        {
            Register(Activated, AdjustementMeasurement1, AdjustementMeasurement2, AdjustementMeasurement3, AmbientHumidity, AmbientTemperature, CalibrationCertificateDate, CalibrationCertificateNumber, CalibrationDesignation, CalibrationMeasurement1, CalibrationMeasurement2, CalibrationMeasurement3, CalibrationMeasurement4, CalibrationMeasurement5, CalibrationMeasurement6, CalibrationSerialNumber, CertificateCalibration, ClientId, ClientInfo, Coefficient0, Coefficient1, Coefficient2, Cofrac, CofracNumber, Date, DateEndDays, HumidityEMT, KParam, LaboId, Number, TemperatureEMT, Template, User, ValidityPeriod);
        }
    }
}
