/*
 * Describes a selection of monitored-unit events by unit id and a start and end date. One
 * constructor takes values and the other reads bytes, with both registering the same items.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.DataArchive.Queries
{
    public class SelectMonitoredUnitEventQuery : AbstractBin, IQuery
    {
        public BinInt32 MonitoredUnitId { get; }
        public BinTimestamp StartDate { get; }
        public BinTimestamp EndDate { get; }

        public SelectMonitoredUnitEventQuery(int monitoredUnitId, DateTime startDate, DateTime endDate)
        {
            MonitoredUnitId = new BinInt32(monitoredUnitId);
            StartDate = new BinTimestamp(startDate);
            EndDate = new BinTimestamp(endDate);
            RegisterItems();
        }

        /// <summary>
        /// The three items must be registered before Read, in the shared order, so the bytes land
        /// in the matching fields.
        /// </summary>
        public SelectMonitoredUnitEventQuery(byte[] queryBytes)
        {
            MonitoredUnitId = new BinInt32();
            StartDate = new BinTimestamp();
            EndDate = new BinTimestamp();
            RegisterItems();

            Read(queryBytes);
        }

        private void RegisterItems()
        {
            Register(new IBinReadableWritable[] { MonitoredUnitId, StartDate, EndDate });
        }
    }
}
