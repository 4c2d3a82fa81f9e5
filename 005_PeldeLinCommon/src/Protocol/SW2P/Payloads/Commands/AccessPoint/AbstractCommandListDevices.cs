/*
 * Base for commands whose body is a run of prefixed device serials, one fixed-size entry per
 * device. When decoding, the list is sized from the payload length before Read fills it. When
 * encoding, entries are built from strings or taken ready-made. Every entry is registered with the
 * base command in list order.
 */
using System;
using System.Collections.Generic;

using PeldeLin.Binary;
using PeldeLin.Common.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public abstract class AbstractCommandListDevices : AbstractCommand
    {
        public List<BinDeviceSerialWithPrefix> Devices { get; set; }

        public AbstractCommandListDevices(byte[] payload) : base()
        {
            Devices = new List<BinDeviceSerialWithPrefix>();
            // Integer division means a payload that is not a whole multiple of the entry size
            // leaves the remainder out of the count. For example, with 6-byte entries a 20-byte
            // payload gives 3 devices, and an empty payload gives none.
            int nbDevices = payload.Length / new BinDeviceSerialWithPrefix().GetSize();
            for (int i = 0; i < nbDevices; i++)
            {
                BinDeviceSerialWithPrefix binDev = new BinDeviceSerialWithPrefix();
                Devices.Add(binDev);
                Register(binDev);
            }
            Read(payload);
        }

        public AbstractCommandListDevices(short cmdId, List<String> devicesWithPrefix) : base(cmdId)
        {
            Devices = new List<BinDeviceSerialWithPrefix>();
            foreach (String serialWithPrefix in devicesWithPrefix)
            {
                BinDeviceSerialWithPrefix binDev = new BinDeviceSerialWithPrefix(serialWithPrefix);
                Devices.Add(binDev);
                Register(binDev);
            }
        }

        public AbstractCommandListDevices(short cmdId, List<BinDeviceSerialWithPrefix> devicesWithPrefix) : base(cmdId)
        {
            // The caller's list is kept by reference, not copied.
            Devices = devicesWithPrefix;
            foreach (BinDeviceSerialWithPrefix binDev in Devices)
            {
                Register(binDev);
            }
        }
    }
}
