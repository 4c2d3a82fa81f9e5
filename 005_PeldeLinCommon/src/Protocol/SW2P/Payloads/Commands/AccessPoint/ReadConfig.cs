/*
 * Read-configuration command over a device list; layout comes from the device-list base, and it
 * can be built from serial strings or from ready-made serial objects.
 */
using System.Collections.Generic;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class ReadConfig : AbstractCommandListDevices
    {
        public ReadConfig(byte[] payload) : base(payload) { }
        public ReadConfig(short cmdId, List<string> devicesWithPrefix) : base(cmdId, devicesWithPrefix) { }        
            public ReadConfig(short cmdId, List<BinDeviceSerialWithPrefix> binDevicesWithPrefix) : base(cmdId, binDevicesWithPrefix) { }        
    }
}
