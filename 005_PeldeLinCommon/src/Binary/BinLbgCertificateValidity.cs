/*
 * Wraps two single-byte certificate validity fields, DateEndDays and ValidityPeriod. They are
 * built from defaults, from a payload or from a driver CertificateValidity, and are registered in
 * that order.
 */
namespace PeldeLin.Common.Binary
{
    using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

    using PeldeLin.Binary;

    public class BinLbgCertificateValidity : AbstractBin
    {
        #region "Properties"

        public BinByte DateEndDays { get; set; }

        public BinByte ValidityPeriod { get; set; }

        #endregion

        /// <summary>
        /// Both bytes start at 0xFF here. The payload constructor instead starts them with the
        /// parameterless BinByte before Read fills them.
        /// </summary>
        public BinLbgCertificateValidity()
        {
            // Create certificate object and set default values (just initializing)
            this.DateEndDays = new BinByte(0xff);
            this.ValidityPeriod = new BinByte(0xFF);

            this.RegisterAll();
        }

        public BinLbgCertificateValidity(byte[] payload)
        {
            // Create certificate object with empty value (just initializing)
            this.DateEndDays = new BinByte();
            this.ValidityPeriod = new BinByte();

            this.RegisterAll();
            this.Read(payload);
        }

        public BinLbgCertificateValidity(CertificateValidity certificateValidity)
        {
            // Copies both values straight from the driver object into new BinByte instances.
            this.DateEndDays = new BinByte(certificateValidity.DateEndDays);  
            this.ValidityPeriod = new BinByte(certificateValidity.ValidityPeriod);

            this.RegisterAll();
        }

        private void RegisterAll()
        {
            // The register order is DateEndDays, then ValidityPeriod, for every constructor.
            this.Register(this.DateEndDays, this.ValidityPeriod);
        }
    }
}
