/*
 * Carries a measuring point id and any number of encoded events, laid out as a 4-byte id followed
 * by the event records back to back, with no count. One constructor encodes events through
 * Event_V1.GetBytes, the other splits received bytes, and GetBytes rebuilds the wire form. Because
 * there is no count, a reader has to walk the records one after another using each record's flags.
 */
using PeldeLin.Binary;
using PeldeLin.Common.DataArchive.Models;
using PeldeLin.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.DataArchive.Queries
{
    public class InsertEventQuery : IQuery
    {
        public int MeasuringPointId { get; }
        public byte[] EventsBytes { get; }

        public InsertEventQuery(byte[] queryBytes)
        {
            int offset = 0;
            BinInt32 measuringPointIdBin = new BinInt32();
            measuringPointIdBin.FromBin(queryBytes, ref offset);
            MeasuringPointId = measuringPointIdBin.Value;

            // Everything after the id is kept as raw event bytes. An input of exactly 4 bytes
            // gives an empty array.
            EventsBytes = new byte[queryBytes.Length - offset];
            Array.Copy(queryBytes, offset, EventsBytes, 0, EventsBytes.Length);
        }

        public InsertEventQuery(int measuringPointId, IEnumerable<IEvent> events)
        {
            MeasuringPointId = measuringPointId;

            List<byte> bytes = new List<byte>();
            foreach(IEvent measure in events)
            {
                bytes.AddRange(Event_V1.GetBytes(measure));
            }
            EventsBytes = bytes.ToArray();
        }

        public byte[] GetBytes()
        {
            // The extra 4 bytes hold the id ahead of the events.
            byte[] queryBytes = new byte[EventsBytes.Length + 4];
            int offset = 0;
            BinInt32 measuringPointIdBin = new BinInt32(MeasuringPointId);
            measuringPointIdBin.ToBin(queryBytes, ref offset);
            Array.Copy(EventsBytes, 0, queryBytes, offset, EventsBytes.Length);
            return queryBytes;
        }
    }
}
