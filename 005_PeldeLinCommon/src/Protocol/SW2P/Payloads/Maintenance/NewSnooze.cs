/*
 * Payload holding one snooze end date, written and read by hand through IBinObject, with the same
 * single-date layout as the maintenance payload.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Maintenance
{
    /// <summary>
    /// Snooze payload sent to servers.
    /// </summary>
    public class NewSnooze : IBinObject
    {
        /// <summary>
        /// EndOfSnooze column db Maintenance
        /// </summary>
        public BinDateTime EndOfSnoozeDate { get; set; }


        public NewSnooze(DateTime endSnooze)
        {
            EndOfSnoozeDate = new BinDateTime(endSnooze);
        }

        public NewSnooze(byte[] data)
        {
            EndOfSnoozeDate = new BinDateTime();
            Read(data);
        }

        public void Read(byte[] data)
        {
            int position = 0;
            // Parsing starts at offset 0 and reads only the date, so trailing bytes are not
            // examined.
            EndOfSnoozeDate.FromBin(data, ref position);
        }

        public byte[] GetBytes()
        {
            // Sized from the date field alone.
            var buffer = new byte[EndOfSnoozeDate.GetSize()];

            int position = 0;
            EndOfSnoozeDate.ToBin(buffer, ref position);

            return buffer;
        }
    }
}
