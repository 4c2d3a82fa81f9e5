/*
 * Converts lists of events and measurements into protocol payload objects, turning each entry into
 * a binary event or measure record. All four methods use the same chunking rule. Lists of 60
 * entries or fewer become a single payload. Longer lists are cut into payloads of 50, plus one
 * final payload for the leftover entries. An empty list gives an empty result. The measurement
 * builders also stamp each payload with its entry count as a byte, which this rule keeps at or
 * below 60.
 */
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard;
using PeldeLin.Common.Protocol.SW2P.Payloads.Measures;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using PeldeLin.Binary;
using System.Collections.Generic;

namespace SyraNix.LabguardAccessPoint
{
    public class MessageBuilderUtils
    {
        /// <summary>
        /// Returns one LabguardEventTransmitterEvent per chunk, each tagged with the receiver
        /// serial and the transmitter's serial number. Example: 130 events give chunks of 50, 50
        /// and 30; 55 events give one chunk of 55; 100 events give exactly two chunks of 50.
        /// </summary>
        public static List<LabguardEventTransmitterEvent> TransmitterEventsGrouper(EventTransmitterEvents eventTransmitterEvents, uint receiverSerial)
        {
            List<LabguardEventTransmitterEvent> labguardTransmitterEvent = new List<LabguardEventTransmitterEvent>();

            // fullChunkCount and remainder describe a split into blocks of 50, but they only drive
            // chunking when the list is longer than 60.
            int fullChunkCount = eventTransmitterEvents.Events.Count / 50;
            int remainder = eventTransmitterEvents.Events.Count % 50;
            int k = 0;

            // Lists of 51 to 60 entries skip this block even though fullChunkCount is 1, so k
            // stays 0 and the final block below emits everything as one payload.
            if (fullChunkCount != 0 && eventTransmitterEvents.Events.Count > 60)
            {
                List<BinLbgEvent> list = new List<BinLbgEvent>();
                // The loop stops at the last multiple of 50, so it always ends right after a flush
                // with nothing pending in list; k then points at the first leftover entry.
                while (k < fullChunkCount * 50)
                {
                    BinLbgEvent binEvent = new BinLbgEvent(eventTransmitterEvents.Events[k].EventType, eventTransmitterEvents.Events[k].Detail, eventTransmitterEvents.Events[k].Date);
                    list.Add(binEvent);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        // The payload gets a copy because list is cleared and reused for the next
                        // chunk straight after.
                        List<BinLbgEvent> listTemp = new List<BinLbgEvent>(list);
                        labguardTransmitterEvent.Add(new LabguardEventTransmitterEvent(receiverSerial, eventTransmitterEvents.SerialNumber, listTemp));
                        list.Clear();
                    }
                }
            }

            // Handles both the leftover after full chunks and the whole list when chunking was
            // skipped. With an empty input k equals Count, so nothing is added; with 100 entries k
            // is already 100 and remainder is 0, so no empty trailing payload is made.
            if (remainder != 0 || k < eventTransmitterEvents.Events.Count)
            {
                List<BinLbgEvent> list1 = new List<BinLbgEvent>();

                for (; k < eventTransmitterEvents.Events.Count; k++)
                {
                    BinLbgEvent binEvent = new BinLbgEvent(eventTransmitterEvents.Events[k].EventType, eventTransmitterEvents.Events[k].Detail, eventTransmitterEvents.Events[k].Date);
                    list1.Add(binEvent);
                }

                labguardTransmitterEvent.Add(new LabguardEventTransmitterEvent(receiverSerial, eventTransmitterEvents.SerialNumber, list1));
            }

            return labguardTransmitterEvent;
        }

        /// <summary>
        /// Same chunking as TransmitterEventsGrouper, but each payload also carries the probe's
        /// serial number.
        /// </summary>
        public static List<LabguardEventProbeEvent> ProbeEventsGrouper(EventProbeEvents eventProbeEvents, uint receiverSerial)
        {
            List<LabguardEventProbeEvent> labguardProbeEvent = new List<LabguardEventProbeEvent>();

            int fullChunkCount = eventProbeEvents.Events.Count / 50;
            int remainder = eventProbeEvents.Events.Count % 50;
            int k = 0;

            if (fullChunkCount != 0 && eventProbeEvents.Events.Count > 60)
            {
                List<BinLbgEvent> list = new List<BinLbgEvent>();
                while (k < fullChunkCount * 50)
                {
                    BinLbgEvent binEvent = new BinLbgEvent(eventProbeEvents.Events[k].EventType, eventProbeEvents.Events[k].Detail, eventProbeEvents.Events[k].Date);
                    list.Add(binEvent);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgEvent> listTemp = new List<BinLbgEvent>(list);
                        labguardProbeEvent.Add(new LabguardEventProbeEvent(receiverSerial, eventProbeEvents.SerialNumber, eventProbeEvents.SerialNumberOfProbe, listTemp));
                        list.Clear();
                    }
                }
            }

            if (remainder != 0 || k < eventProbeEvents.Events.Count)
            {
                List<BinLbgEvent> list1 = new List<BinLbgEvent>();

                for (; k < eventProbeEvents.Events.Count; k++)
                {
                    BinLbgEvent binEvent = new BinLbgEvent(eventProbeEvents.Events[k].EventType, eventProbeEvents.Events[k].Detail, eventProbeEvents.Events[k].Date);
                    list1.Add(binEvent);
                }

                labguardProbeEvent.Add(new LabguardEventProbeEvent(receiverSerial, eventProbeEvents.SerialNumber, eventProbeEvents.SerialNumberOfProbe, list1));
            }

            return labguardProbeEvent;
        }

        /// <summary>
        /// Builds GetProbeMeasurementResp payloads for a GetProbeMeasurements request, copying the
        /// command id (cast to short), receiver serial, device serial and the given channel into
        /// every chunk.
        /// </summary>
        public static List<GetProbeMeasurementResp> MeasurementsGrouper(GetProbeMeasurements getProbeMeasurements, uint receiverSerial, byte channel)
        {
            List<GetProbeMeasurementResp> labguardMeasures = new List<GetProbeMeasurementResp>();
            int fullChunkCount = getProbeMeasurements.Measurements.Count / 50;
            int remainder = getProbeMeasurements.Measurements.Count % 50;
            int k = 0;
            // remainingCount starts at the total and drops by 50 per full chunk, so when the final
            // block runs it equals that block's size; 130 measurements leave 130 - 50 - 50 = 30.
            int remainingCount = getProbeMeasurements.Measurements.Count;

            if (fullChunkCount != 0 && getProbeMeasurements.Measurements.Count > 60)
            {
                List<BinLbgMeasure> list = new List<BinLbgMeasure>();
                while (k < fullChunkCount * 50)
                {
                    BinLbgMeasure measure = new BinLbgMeasure(getProbeMeasurements.Measurements[k].Date, new BinLbg3Float(getProbeMeasurements.Measurements[k].Value));
                    list.Add(measure);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgMeasure> listTemp = new List<BinLbgMeasure>(list);
                        // Full chunks always declare a count of 50.
                        labguardMeasures.Add(new GetProbeMeasurementResp((short)getProbeMeasurements.CommandId, receiverSerial,
                            getProbeMeasurements.SerialNumber, channel, 50, listTemp));
                        remainingCount = remainingCount - 50;
                        list.Clear();
                    }
                }
            }

            if (remainder != 0 || k < getProbeMeasurements.Measurements.Count)
            {
                List<BinLbgMeasure> list1 = new List<BinLbgMeasure>();

                for (; k < getProbeMeasurements.Measurements.Count; k++)
                {
                    BinLbgMeasure measure = new BinLbgMeasure(getProbeMeasurements.Measurements[k].Date, new BinLbg3Float(getProbeMeasurements.Measurements[k].Value));
                    list1.Add(measure);
                }

                // The byte cast cannot wrap here: the final chunk holds fewer than 50 entries
                // after chunking, or at most 60 when chunking was skipped.
                labguardMeasures.Add(new GetProbeMeasurementResp((short)getProbeMeasurements.CommandId, receiverSerial,
                    getProbeMeasurements.SerialNumber, channel, (byte)remainingCount, list1));
            }
            return labguardMeasures;
        }

        /// <summary>
        /// Overload for an EventMeasurement that produces LabguardMeasure payloads keyed by
        /// receiver serial, device serial and probe serial; chunking and counts follow the other
        /// MeasurementsGrouper.
        /// </summary>
        public static List<LabguardMeasure> MeasurementsGrouper(EventMeasurement eventMeasurement, uint receiverSerial)
        {
            List<LabguardMeasure> labguardMeasures = new List<LabguardMeasure>();

            int fullChunkCount = eventMeasurement.Measurements.Count / 50;
            int remainder = eventMeasurement.Measurements.Count % 50;
            int k = 0;
            int remainingCount = eventMeasurement.Measurements.Count;

            if (fullChunkCount != 0 && eventMeasurement.Measurements.Count > 60)
            {
                List<BinLbgMeasure> list = new List<BinLbgMeasure>();
                while (k < fullChunkCount * 50)
                {
                    BinLbgMeasure measure = new BinLbgMeasure(eventMeasurement.Measurements[k].Date, new BinLbg3Float(eventMeasurement.Measurements[k].Value));
                    list.Add(measure);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgMeasure> listTemp = new List<BinLbgMeasure>(list);
                        labguardMeasures.Add(new LabguardMeasure(receiverSerial,
                            eventMeasurement.SerialNumber, eventMeasurement.SerialNumberOfProbe, 50, listTemp));
                        remainingCount = remainingCount - 50;
                        list.Clear();
                    }
                }
            }

            if (remainder != 0 || k < eventMeasurement.Measurements.Count)
            {
                List<BinLbgMeasure> list1 = new List<BinLbgMeasure>();

                for (; k < eventMeasurement.Measurements.Count; k++)
                {
                    BinLbgMeasure measure = new BinLbgMeasure(eventMeasurement.Measurements[k].Date, new BinLbg3Float(eventMeasurement.Measurements[k].Value));
                    list1.Add(measure);
                }

                // remainingCount equals the size of list1 here, so 61 measurements give one
                // payload of 50 followed by one declaring 11.
                labguardMeasures.Add(new LabguardMeasure(receiverSerial,
                            eventMeasurement.SerialNumber, eventMeasurement.SerialNumberOfProbe, (byte)remainingCount, list1));
            }
            return labguardMeasures;
        }
    }
}
