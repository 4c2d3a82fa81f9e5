/*
 * Network topology store: which transmitters and probes sit behind each endpoint, which receiver
 * serves it, and each serial number's device type. UpdateTransmitterPaths takes the probe list as
 * optional, defaulting to null; lookups go by endpoint string, or by a root serial number for its
 * probes or its whole family.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Model.CommandsProcessing.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    interface INetworkRepository
    {
        void UpdateTransmitterPaths(string endPoint, uint transmitterSerialNumber, IList<uint> probeSerialNumbers = null);
        List<uint> GetProbesSerialNumber(uint rootSerialNumber);
        List<uint> GetSerialNumberFamily(uint rootSerialNumber);
        uint GetTransmitterSerialNumber(string endPoint);
        void AddNewEndPoint(string endPoint, uint serialNumber, ProductCode productCode);
        DeviceType GetDeviceType(uint serialNumber);
        uint GetReceiverSerialNumber(string endPoint);
        IEnumerable<uint> GetTransmittersSerialNumber(string endPoint);
        void Clear();
    }
}
