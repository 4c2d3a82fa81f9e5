/*
 * Payload holding a single maintenance end date, serialized by hand through IBinObject rather than
 * through AbstractBin.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Maintenance
{
    /// <summary>
    /// Maintenance payload sent to servers.
    /// </summary>
    public class NewMaintenance : IBinObject
    {
        /// <summary>
        /// EndOfSnooze column db Maintenance
        /// </summary>
        public BinDateTime MaintenanceEndDate { get; set; }


        public NewMaintenance(DateTime maintenanceEndDate)
        {
            MaintenanceEndDate = new BinDateTime(maintenanceEndDate);
        }

        public NewMaintenance(byte[] data)
        {
            MaintenanceEndDate = new BinDateTime();
            Read(data);
        }

        public void Read(byte[] data)
        {
            int position = 0;
            // The date is read from offset 0, and any bytes after it are not examined.
            MaintenanceEndDate.FromBin(data, ref position);
        }

        public byte[] GetBytes()
        {
            // The buffer is the date's serialized size alone, so GetBytes writes the same
            // single-field layout that Read parses.
            var buffer = new byte[MaintenanceEndDate.GetSize()];

            int position = 0;
            MaintenanceEndDate.ToBin(buffer, ref position);

            return buffer;
        }
    }
}
