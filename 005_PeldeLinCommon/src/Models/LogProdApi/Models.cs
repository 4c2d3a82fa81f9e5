using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models.LogProdApi
{
    /// <summary>
    /// Retour sur lequel doit se baser la méthode Add Stage asynchrone pour compléter le result
    /// </summary>
    public class LogProdStageAndDeviceId
    {
        public int StageId { get; set; }
        public int DeviceCalibrationId { get; set; }
    }
    /// <summary>
    /// modèle de mesure utilisé pour le contexte logProduction
    /// </summary>
    public class LogProdMeasure
    {
        public DateTime Date { get; set; }
        public decimal Value1 { get; set; }
        public decimal Value2 { get; set; }
    }

    /// <summary>
    /// Incomplet
    /// </summary>
    public class LogProdDevice
    {
        public int Id { get; set; }
        public string SerialNumber { get; set; }
        public int? DeviceModelType { get; set; }
        public int? ProbeModelType { get; set; }
        /// <summary>
        /// A byte, so channel numbers run from 0 to 255.
        /// </summary>
        public byte Channel { get; set; }
    }

    /// <summary>
    /// Response lorsque les certificates sont générés les certificats
    /// </summary>
    public class Response
    {
        public byte Status { get; set; }
        public IEnumerable<string> Messages { get; set; }
        /// <summary>
        /// Typed as object, so its shape is not fixed by this class. Callers must know which type
        /// to expect for each response.
        /// </summary>
        public object Content { get; set; }
    }

    /// <summary>
    /// Incomplet
    /// </summary>
    public class LogProdOrder
    {
        public int Id { get; set; }
        public string CommandNumber { get; set; }
        public string DestinationAddress { get; set; }
        public string DestinationCity { get; set; }
        public string DestinationPostCode { get; set; }
        public string Email { get; set; }
        public byte CertificateType { get; set; }
        public int NumberOfCerficates { get; set; }
        public string Comment { get; set; }
        public DateTime Date { get; set; }
        public short Status { get; set; }
    }
}
