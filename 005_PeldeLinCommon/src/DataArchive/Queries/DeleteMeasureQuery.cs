/*
 * Holds a measuring point id and a date as registered binary items. One constructor fills them
 * from given values, the other from bytes through Read, and both register the two items in the
 * same order.
 */
using PeldeLin.Binary;
using System;

namespace PeldeLin.Common.DataArchive.Queries
{
    public class DeleteMeasureQuery : AbstractBin, IQuery
    {
        public BinInt32 MeasuringPointId { get; }
        public BinTimestamp Date { get; }

        public DeleteMeasureQuery(int measuringPointId, DateTime date)
        {
            MeasuringPointId = new BinInt32(measuringPointId);
            Date = new BinTimestamp(date);
            RegisterItems();
        }
        /// <summary>
        /// The items are created and registered before Read, so the incoming bytes have fields to
        /// be read into.
        /// </summary>
        public DeleteMeasureQuery(byte[] queryBytes)
        {
            MeasuringPointId = new BinInt32();
            Date = new BinTimestamp();
            RegisterItems();
            Read(queryBytes);
        }

        private void RegisterItems()
        {
            Register(new IBinReadableWritable[] { MeasuringPointId, Date });
        }
    }
}
