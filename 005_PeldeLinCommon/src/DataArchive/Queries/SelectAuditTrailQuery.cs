/*
 * Describes an audit trail selection by customer id and a start and end date, tagged with the
 * Select_AuditTrails query type through AbstractQuery. Both constructors register the same three
 * items after the base's query type. The byte constructor then fills them with Read.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.DataArchive.Queries
{
    public class SelectAuditTrailQuery : AbstractQuery
    {
        public BinInt32 CustomerId { get; }
        public BinTimestamp StartDate { get; }
        public BinTimestamp EndDate { get; }

        public SelectAuditTrailQuery(int customerId, DateTime startDate, DateTime endDate)
            : base(EnumQueryType.Select_AuditTrails)
        {
            CustomerId = new BinInt32(customerId);
            StartDate = new BinTimestamp(startDate);
            EndDate = new BinTimestamp(endDate);
            RegisterItems();
        }

        public SelectAuditTrailQuery(byte[] queryBytes)
            : base(EnumQueryType.Select_AuditTrails)
        {
            CustomerId = new BinInt32();
            StartDate = new BinTimestamp();
            EndDate = new BinTimestamp();
            RegisterItems();
            Read(queryBytes);
        }

        /// <summary>
        /// Both constructors use this shared list, so they always register the same items in the
        /// same order.
        /// </summary>
        private void RegisterItems()
        {
            Register(new IBinReadableWritable[] { CustomerId, StartDate, EndDate });
        }
    }
}
