/*
 * Base class for payloads that contain only a run of prefixed device serials. Each constructor
 * fills Devices and registers every entry with AbstractBin in list order, so the payload is the
 * serials placed one after another. Subclasses choose the constructor for parsing or for building.
 */
using System.Collections.Generic;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.AccessPoint
{
    public abstract class AbstractListDevices : AbstractBin
    {
        public List<BinDeviceSerialWithPrefix> Devices { get; set; }

        public AbstractListDevices(byte[] payload)
        {
            this.Devices = new List<BinDeviceSerialWithPrefix>();
            // The number of entries is the payload length divided by the size of one serial.
            // Leftover bytes that do not make a full entry get no field, and an empty payload
            // gives no devices.
            int nb = payload.Length / new BinDeviceSerialWithPrefix().GetSize();
            for(int i = 0; i < nb; i++)
            {
                var device = new BinDeviceSerialWithPrefix();
                this.Devices.Add(device);
                this.Register(device);
            }
            this.Read(payload);
        }

        public AbstractListDevices(List<string> devicesWithPrefix)
        {
            this.Devices = new List<BinDeviceSerialWithPrefix>();
            foreach (string deviceWithPrefix in devicesWithPrefix)
            {
                var d = new BinDeviceSerialWithPrefix(deviceWithPrefix);
                this.Devices.Add(d);
                this.Register(d);
            }
        }

        public AbstractListDevices(List<BinDeviceSerialWithPrefix> devicesWithPrefix)
        {
            // The caller's list is stored as it is, not copied. Entries added to that list later
            // are not registered.
            this.Devices = devicesWithPrefix;
            foreach(BinDeviceSerialWithPrefix d in this.Devices)
            {
                this.Register(d);
            }
        }
    }
}
