/*
 * Keeps an in-memory device tree keyed by serial number. Receivers and transmitters carry the
 * endpoint they were registered with, and probes carry their parent transmitter's serial number,
 * with 0 meaning no parent. Endpoint registration and transmitter path updates add or re-parent
 * elements, and the query methods read the tree back by endpoint or root serial. Entities are
 * changed in place inside a ConcurrentBag, so element order is unspecified and FirstOrDefault
 * returns whichever match the bag yields first.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    internal class NetworkRepository : INetworkRepository
    {
        /// <summary>
        /// Each add path skips a serial number already held by an element of any type.
        /// </summary>
        private readonly ConcurrentBag<NetworkElementEntity> elements = new ConcurrentBag<NetworkElementEntity>();

        /// <summary>
        /// Example: transmitter 10 holds probes 1 and 2, and the new list is {2, 3}. Probe 1 gets
        /// parent 0 and probe 2 stays. Probe 3 is re-parented to 10 if it is already known, or else
        /// added under 10.
        /// </summary>
        public void UpdateTransmitterPaths(string endPoint, uint transmitterSerialNumber, IList<uint> probeSerialNumbers)
        {
            // Add endpoint to transmitter.
            UpdateTransmitterEndpoint(endPoint, transmitterSerialNumber);

            // Create transmitter in network if not exist.
            CreateTransmitterIfNotExist(endPoint, transmitterSerialNumber);

            // If list of probe is null it's because it's just a inventory. Then, reading probe's belonging is not reliable. We do nothing !
            if (probeSerialNumbers == null)
            {
                // A null list only refreshes the transmitter's endpoint and existence; an empty
                // list instead detaches every probe of this transmitter.
                return;
            }

            // Remove association between transmitter and probes that doesn't appear in the new list.
            RemoveLinkBetweenProbeAndTransmitter(transmitterSerialNumber, probeSerialNumbers);

            // Create link between new probes and transmitter 
            CreateLinkBetweenProbeAndTransmitter(transmitterSerialNumber, probeSerialNumbers);

            // Add probe that doesn't exist in network.
            CreateProbeInNetwork(transmitterSerialNumber, probeSerialNumbers);
        }

        private void UpdateTransmitterEndpoint(string endPoint, uint transmitterSerialNumber)
        {
            // Only an existing element typed Transmitter is updated; a new transmitter gets its
            // endpoint when it is created in the next step.
            elements.Where(e => e.Type == DeviceType.Transmitter).Where(e => e.SerialNumber == transmitterSerialNumber).ToList().ForEach(e => e.EndPoint = endPoint);
        }

        /// <summary>
        /// Add probe that doesn't exist in network
        /// </summary>
        /// <param name="transmitterSerialNumber"></param>
        /// <param name="probeSerialNumbers"></param>
        private void CreateProbeInNetwork(uint transmitterSerialNumber, IEnumerable<uint> probeSerialNumbers)
        {
            // The serial check covers all types, so a serial already used by a transmitter or
            // receiver is not added as a probe.
            probeSerialNumbers.Where(sn => elements.All(e => e.SerialNumber != sn)).ToList().ForEach(sn => elements.Add(new NetworkElementEntity()
            {
                SerialNumber = sn,
                Type = DeviceType.Probe,
                ParentSerialNumber = transmitterSerialNumber,
            }));
        }

        /// <summary>
        /// Add link between transmitter and probes that wasn't link in network
        /// </summary>
        /// <param name="transmitterSerialNumber"></param>
        /// <param name="probeSerialNumbers"></param>
        private void CreateLinkBetweenProbeAndTransmitter(uint transmitterSerialNumber, IEnumerable<uint> probeSerialNumbers)
        {
            // Moves listed probes from whatever parent they had, including 0, to this transmitter.
            elements.Where(e => e.Type == DeviceType.Probe).Where(e => e.ParentSerialNumber != transmitterSerialNumber).Where(e => probeSerialNumbers.Contains(e.SerialNumber)).ToList().ForEach(e => e.ParentSerialNumber = transmitterSerialNumber);
        }

        /// <summary> 
        /// Remove link between transmitter and probes that doesn't appear in the new list.
        /// </summary>
        /// <param name="transmitterSerialNumber"></param>
        /// <param name="probeSerialNumbers"></param>
        private void RemoveLinkBetweenProbeAndTransmitter(uint transmitterSerialNumber, IEnumerable<uint> probeSerialNumbers)
        {
            // Detached probes keep their element, with parent 0, rather than being removed.
            elements.Where(e => e.Type == DeviceType.Probe).Where(e => e.ParentSerialNumber == transmitterSerialNumber).Where(e => !probeSerialNumbers.Contains(e.SerialNumber)).ToList().ForEach(e => e.ParentSerialNumber = 0);
        }

        private void CreateTransmitterIfNotExist(string endPoint, uint transmitterSerialNumber)
        {
            // If the serial exists as another type, no transmitter is added, and the earlier
            // endpoint update did not touch it either.
            if (!elements.Any(e => e.SerialNumber == transmitterSerialNumber))
            {
                elements.Add(new NetworkElementEntity()
                {
                    SerialNumber = transmitterSerialNumber,
                    ParentSerialNumber = 0,
                    Type = DeviceType.Transmitter,
                    EndPoint = endPoint,
                });
            }
        }

        public List<uint> GetProbesSerialNumber(uint rootSerialNumber)
        {
            // Only direct children are returned; an unknown root gives an empty list.
            return elements.Where(e => e.Type == DeviceType.Probe).Where(e => e.ParentSerialNumber == rootSerialNumber).Select(e => e.SerialNumber).ToList();
        }

        public List<uint> GetSerialNumberFamily(uint rootSerialNumber)
        {
            // Example: root 10 with probes 1 and 2 gives [1, 2, 10]. The root is included even
            // when it is not in the tree.
            return elements.Where(e => e.Type == DeviceType.Probe).Where(e => e.ParentSerialNumber == rootSerialNumber).Select(e => e.SerialNumber).ToList().Concat(new List<uint> { rootSerialNumber }).Distinct().ToList();
        }

        public uint GetTransmitterSerialNumber(string endPoint)
        {
            // Returns 0 when no transmitter has this endpoint; with several matches, the bag
            // decides which one comes first.
            return elements.Where(e => e.EndPoint == endPoint).Where(e => e.Type == DeviceType.Transmitter).Select(e => e.SerialNumber).FirstOrDefault();
        }
        public void AddNewEndPoint(string endPoint, uint serialNumber, ProductCode productCode)
        {
            // An existing serial is left untouched, including its endpoint and type.
            if (elements.FirstOrDefault(e => e.SerialNumber == serialNumber) == null)
            {
                elements.Add(new NetworkElementEntity
                {
                    SerialNumber = serialNumber,
                    ParentSerialNumber = 0,
                    Type = DefineEndPointType(productCode),
                    EndPoint = endPoint,
                });
            }
        }

        private static DeviceType DefineEndPointType(ProductCode productCode)
        {
            // Only this one product code value maps to Receiver; every other code becomes
            // Transmitter.
            return (int)productCode == 0x1401 ? DeviceType.Receiver : DeviceType.Transmitter;
        }

        public DeviceType GetDeviceType(uint serialNumber)
        {
            // First throws InvalidOperationException for a serial number not in the tree.
            return elements.First(e => e.SerialNumber == serialNumber).Type;
        }

        public uint GetReceiverSerialNumber(string endPoint)
        {
            // Returns 0 when no receiver is registered for the endpoint.
            return elements.Where(e => e.EndPoint == endPoint).Where(e => e.Type == DeviceType.Receiver).Select(e => e.SerialNumber).FirstOrDefault();
        }

        public IEnumerable<uint> GetTransmittersSerialNumber(string endPoint)
        {
            // The query is deferred, so it reads the bag each time the caller enumerates it and
            // sees later changes.
            return elements.Where(e => e.EndPoint == endPoint).Where(e => e.Type == DeviceType.Transmitter).Select(e => e.SerialNumber);
        }
        public void Clear()
        {
            // Elements are taken one at a time until the bag reports empty, which removes probes,
            // transmitters and receivers alike.
            while (!elements.IsEmpty)
            {
                elements.TryTake(out var e);
            }
        }
    }
}
