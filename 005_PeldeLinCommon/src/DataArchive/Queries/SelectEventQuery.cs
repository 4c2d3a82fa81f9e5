/*
 * Describes an event selection by measuring point id and a start and end date. It derives directly
 * from AbstractBin, so unlike SelectAuditTrailQuery it registers no query type item.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.DataArchive.Queries
{
    public class SelectEventQuery : AbstractBin, IQuery
    {
        public BinInt32 MeasuringPointId { get; }
        public BinTimestamp StartDate { get; }
        public BinTimestamp EndDate { get; }

        public SelectEventQuery(int measuringPointId, DateTime startDate, DateTime endDate)
        {
            MeasuringPointId = new BinInt32(measuringPointId);
            StartDate = new BinTimestamp(startDate);
            EndDate = new BinTimestamp(endDate);
            RegisterItems();
        }

        /// <summary>
        /// Items are registered first, in the order shared with the value constructor, and then
        /// Read fills them from queryBytes.
        /// </summary>
        public SelectEventQuery(byte[] queryBytes)
        {
            MeasuringPointId = new BinInt32();
            StartDate = new BinTimestamp();
            EndDate = new BinTimestamp();
            RegisterItems();

            Read(queryBytes);
        }

        private void RegisterItems()
        {
            Register(new IBinReadableWritable[] { MeasuringPointId, StartDate, EndDate });
        }
    }
}
