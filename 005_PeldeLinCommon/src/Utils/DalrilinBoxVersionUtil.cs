/*
 * Decodes a box version string into three numeric fields and derives connection-type and feature
 * flags from them. Each flag is computed on every read from firmwareVersion or
 * hardwareConfiguration, so the constructor is the only place the values are set.
 */
using System;

namespace PeldeLin.Common.Utils
{
    public class DalrilinBoxVersionUtil
    {
        public int firmwareVersion { get; private set; }
        public int protocolVersion { get; private set; }
        public int hardwareConfiguration { get; private set; }

        /// <summary>
        /// The string is read as three 3-character decimal fields, and characters past the ninth
        /// are ignored. For example, "520001330" gives firmware 520, protocol 1 and hardware 330. A
        /// string shorter than nine characters makes Substring throw, and a field that is not a
        /// number makes Int32.Parse throw.
        /// </summary>
        public DalrilinBoxVersionUtil(string versionStr)
        {
            if (!String.IsNullOrEmpty(versionStr))
            {
                string strFirmware = versionStr.Substring(0, 3);
                string strProtocol = versionStr.Substring(3, 3);
                string strConfiguration = versionStr.Substring(6, 3);

                this.firmwareVersion = Int32.Parse(strFirmware);
                this.protocolVersion = Int32.Parse(strProtocol);
                this.hardwareConfiguration = Int32.Parse(strConfiguration);
            }
            else
            {
                // With all fields at zero, isGPRS is true and every firmware feature flag is
                // false.
                firmwareVersion = 0;
                protocolVersion = 0;
                hardwareConfiguration = 0;
            }
        }

        /// <summary>
        /// GPRS is the fallback for any hardware value other than the two checked below, including
        /// the zero set from an empty string.
        /// </summary>
        public Boolean isGPRS { get { return (!isEthernet && !isWifi); } }
        public Boolean isEthernet { get { return (hardwareConfiguration == 320); } }
        public Boolean isWifi { get { return (hardwareConfiguration == 330); } }
        public Boolean hasRelaySupport { get { return (firmwareVersion >= 510); } }
        public Boolean hasTempoContactSecSupport { get { return (firmwareVersion >= 513); } }
        public Boolean hasSmsByBoxSupport { get { return (firmwareVersion >= 513); } }
        public Boolean hasMemoryReadingSupport { get { return (firmwareVersion >= 513); } }
        public Boolean hasTreeBytesGsmOperatorCode { get {return this.isGPRS;} }
        public Boolean hasRejectAlarmSupport { get { return (firmwareVersion >= 520); } }
    }
}
