/*
 * Models an uplink envelope whose data sits under a single DevEUI_uplink member, with the nested
 * Uplink class holding the frame fields, radio metadata and device location estimates.
 */
using System;

namespace PeldeLin.Common.Protocol.LoRa
{
    public class KpnMessage
    {
        /// <summary>
        /// The only member of the wrapper, so every uplink field is reached through it; if nothing
        /// was bound here it stays null.
        /// </summary>
        public Uplink DevEUI_uplink { get; set; }
        public class Uplink
        {
            /// <summary>
            /// Only Time is typed; every other field below is a string, so counters, RSSI, SNR and
            /// coordinates stay as text and must be parsed by whoever reads them.
            /// </summary>
            public DateTime Time { get; set; }
            public string DevEUI { get; set; }
            public string FPort { get; set; }
            public string FCntUp { get; set; }
            public string ADRbit { get; set; }
            public string MType { get; set; }
            public string FCntDn { get; set; }
            /// <summary>
            /// The payload is held as hexadecimal text rather than bytes, so turning it back into
            /// bytes is left to the consumer.
            /// </summary>
            public string Payload_hex { get; set; }
            public string Mic_hex { get; set; }

            public string Lrcid { get; set; }
            public string LrrRSSI { get; set; }
            public string LrrSNR { get; set; }
            public string SpFact { get; set; }
            public string SubBand { get; set; }
            public string Channel { get; set; }
            public string DevLrrCnt { get; set; }
            public string Lrrid { get; set; }
            public string Late { get; set; }
            public string DevLocTime { get; set; }
            public string DevLAT { get; set; }
            public string DevLON { get; set; }
            public string DevAlt { get; set; }
            public string DevAcc { get; set; }
            public string DevLocRadius { get; set; }
            public string DevAltRadius { get; set; }
            public string DevUlFCntUpUsed { get; set; }
            public string DevLocDilution { get; set; }
            public string DevAltDilution { get; set; }
            public string DevNorthVel { get; set; }
            public string DevEastVel { get; set; }
            public string CustomerID { get; set; }
        }
    }

}
