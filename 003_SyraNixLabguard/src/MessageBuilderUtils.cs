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
        public static List<LabguardEventTransmitterEvent> TransmitterEventsGrouper(EventTransmitterEvents eventTransmitterEvents, uint serialR)
        {
            List<LabguardEventTransmitterEvent> labguardTransmitterEvent = new List<LabguardEventTransmitterEvent>();

            int howmanytimes = eventTransmitterEvents.Events.Count / 50;
            int remainder = eventTransmitterEvents.Events.Count % 50;
            int k = 0;
            int x = eventTransmitterEvents.Events.Count;

            if (howmanytimes != 0 && eventTransmitterEvents.Events.Count > 60)
            {
                List<BinLbgEvent> list = new List<BinLbgEvent>();
                while (k < howmanytimes * 50)
                {
                    BinLbgEvent measure = new BinLbgEvent(eventTransmitterEvents.Events[k].EventType, eventTransmitterEvents.Events[k].Detail, eventTransmitterEvents.Events[k].Date);
                    list.Add(measure);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgEvent> listTemp = new List<BinLbgEvent>(list);
                        labguardTransmitterEvent.Add(new LabguardEventTransmitterEvent(serialR, eventTransmitterEvents.SerialNumber, listTemp));
                        x = x - 50;
                        list.Clear();
                    }
                }
            }

            if (remainder != 0 || k < eventTransmitterEvents.Events.Count)
            {
                List<BinLbgEvent> list1 = new List<BinLbgEvent>();

                for (; k < eventTransmitterEvents.Events.Count; k++)
                {
                    BinLbgEvent measure = new BinLbgEvent(eventTransmitterEvents.Events[k].EventType, eventTransmitterEvents.Events[k].Detail, eventTransmitterEvents.Events[k].Date);
                    list1.Add(measure);
                }

                labguardTransmitterEvent.Add(new LabguardEventTransmitterEvent(serialR, eventTransmitterEvents.SerialNumber, list1));
            }

            return labguardTransmitterEvent;
        }

        public static List<LabguardEventProbeEvent> ProbeEventsGrouper(EventProbeEvents eventProbeEvents, uint serialR)
        {
            List<LabguardEventProbeEvent> labguardProbeEvent = new List<LabguardEventProbeEvent>();

            int howmanytimes = eventProbeEvents.Events.Count / 50;
            int remainder = eventProbeEvents.Events.Count % 50;
            int k = 0;
            int x = eventProbeEvents.Events.Count;

            if (howmanytimes != 0 && eventProbeEvents.Events.Count > 60)
            {
                List<BinLbgEvent> list = new List<BinLbgEvent>();
                while (k < howmanytimes * 50)
                {
                    BinLbgEvent measure = new BinLbgEvent(eventProbeEvents.Events[k].EventType, eventProbeEvents.Events[k].Detail, eventProbeEvents.Events[k].Date);
                    list.Add(measure);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgEvent> listTemp = new List<BinLbgEvent>(list);
                        labguardProbeEvent.Add(new LabguardEventProbeEvent(serialR, eventProbeEvents.SerialNumber, eventProbeEvents.SerialNumberOfProbe, listTemp));
                        x = x - 50;
                        list.Clear();
                    }
                }
            }

            if (remainder != 0 || k < eventProbeEvents.Events.Count)
            {
                List<BinLbgEvent> list1 = new List<BinLbgEvent>();

                for (; k < eventProbeEvents.Events.Count; k++)
                {
                    BinLbgEvent measure = new BinLbgEvent(eventProbeEvents.Events[k].EventType, eventProbeEvents.Events[k].Detail, eventProbeEvents.Events[k].Date);
                    list1.Add(measure);
                }

                labguardProbeEvent.Add(new LabguardEventProbeEvent(serialR, eventProbeEvents.SerialNumber, eventProbeEvents.SerialNumberOfProbe, list1));
            }

            return labguardProbeEvent;
        }

        public static List<GetProbeMeasurementResp> MeasurementsGrouper(GetProbeMeasurements getProbeMeasurements, uint serialR, byte channel)
        {
            List<GetProbeMeasurementResp> labguardMeasures = new List<GetProbeMeasurementResp>();
            int howmanytimes = getProbeMeasurements.Measurements.Count / 50;
            int remainder = getProbeMeasurements.Measurements.Count % 50;
            int k = 0;
            int x = getProbeMeasurements.Measurements.Count;

            if (howmanytimes != 0 && getProbeMeasurements.Measurements.Count > 60)
            {
                List<BinLbgMeasure> list = new List<BinLbgMeasure>();
                while (k < howmanytimes * 50)
                {
                    BinLbgMeasure measure = new BinLbgMeasure(getProbeMeasurements.Measurements[k].Date, new BinLbg3Float(getProbeMeasurements.Measurements[k].Value));
                    list.Add(measure);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgMeasure> listTemp = new List<BinLbgMeasure>(list);
                        labguardMeasures.Add(new GetProbeMeasurementResp((short)getProbeMeasurements.CommandId, serialR,
                            getProbeMeasurements.SerialNumber, channel, 50, listTemp));
                        x = x - 50;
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

                labguardMeasures.Add(new GetProbeMeasurementResp((short)getProbeMeasurements.CommandId, serialR,
                    getProbeMeasurements.SerialNumber, channel, (byte)x, list1));
            }
            return labguardMeasures;
        }

        public static List<LabguardMeasure> MeasurementsGrouper(EventMeasurement eventMeasurement, uint serialR)
        {
            List<LabguardMeasure> labguardMeasures = new List<LabguardMeasure>();

            int howmanytimes = eventMeasurement.Measurements.Count / 50;
            int remainder = eventMeasurement.Measurements.Count % 50;
            int k = 0;
            int x = eventMeasurement.Measurements.Count;

            if (howmanytimes != 0 && eventMeasurement.Measurements.Count > 60)
            {
                List<BinLbgMeasure> list = new List<BinLbgMeasure>();
                while (k < howmanytimes * 50)
                {
                    BinLbgMeasure measure = new BinLbgMeasure(eventMeasurement.Measurements[k].Date, new BinLbg3Float(eventMeasurement.Measurements[k].Value));
                    list.Add(measure);

                    k++;
                    if (k % 50 == 0 && k != 0)
                    {
                        List<BinLbgMeasure> listTemp = new List<BinLbgMeasure>(list);
                        labguardMeasures.Add(new LabguardMeasure(serialR,
                            eventMeasurement.SerialNumber, eventMeasurement.SerialNumberOfProbe, 50, listTemp));
                        x = x - 50;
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

                labguardMeasures.Add(new LabguardMeasure(serialR,
                            eventMeasurement.SerialNumber, eventMeasurement.SerialNumberOfProbe, (byte)x, list1));
            }
            return labguardMeasures;
        }
    }
}
