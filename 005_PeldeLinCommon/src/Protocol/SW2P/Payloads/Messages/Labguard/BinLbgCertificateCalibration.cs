/*
 * Keeps a calibration record as a set of binary fields: a list of calibration measurements, a
 * date, two designations and a label, all handed to AbstractBin's Register. Each of the three
 * constructors creates every field and then calls RegisterAll. The byte-array constructor then
 * fills those fields with Read. The CertificateCalibration constructor instead converts each value
 * of the source object.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using PeldeLin.Binary;
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard
{
    public class BinLbgCertificateCalibration : AbstractBin
    {
        public BinListWithByteSize<BinLbgCalibrationMeasurement> Calibrations { get; set; }
        public BinDateTime Date { get; set; }
        public BinLbgDesignation Designation { get; set; }
        public BinLbgDesignation Number { get; set; }
        public BinLbgLabel SerialNumber { get; set; }

        public BinLbgCertificateCalibration()
        {
            Calibrations = new BinListWithByteSize<BinLbgCalibrationMeasurement>();
            Date = new BinDateTime();
            Designation = new BinLbgDesignation();

            Number = new BinLbgDesignation();
            SerialNumber = new BinLbgLabel();

            RegisterAll();
        }

        public BinLbgCertificateCalibration(byte[] payload)
        {
            Calibrations = new BinListWithByteSize<BinLbgCalibrationMeasurement>();

            Date = new BinDateTime();
            Designation = new BinLbgDesignation();

            Number = new BinLbgDesignation();
            SerialNumber = new BinLbgLabel();

            RegisterAll();

            // Read is called only after all five fields are registered, on the same default
            // instances that the parameterless constructor builds.
            Read(payload);
        }

        public BinLbgCertificateCalibration(CertificateCalibration certificateCalibration)
        {
            var calibs = new List<BinLbgCalibrationMeasurement>(0);
            // Each source measurement is converted in turn, so an empty Calibrations gives an
            // empty list. A null certificateCalibration throws NullReferenceException here.
            foreach (var item in certificateCalibration.Calibrations)
            {
                calibs.Add(new BinLbgCalibrationMeasurement(item));
            }

            Calibrations = new BinListWithByteSize<BinLbgCalibrationMeasurement>(calibs);
            Date = new BinDateTime(certificateCalibration.Date);
            Designation = new BinLbgDesignation(certificateCalibration.Designation);

            Number = new BinLbgDesignation(certificateCalibration.Number);
            SerialNumber = new BinLbgLabel(certificateCalibration.SerialNumber);

            RegisterAll();
        }

        private void RegisterAll()
        {
            Register(Calibrations, Date, Designation, Number, SerialNumber);
        }
    }
}
