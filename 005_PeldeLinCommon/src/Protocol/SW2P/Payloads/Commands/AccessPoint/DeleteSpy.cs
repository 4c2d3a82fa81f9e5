/*
 * Command naming devices to delete; parsing and layout come from the device-list base, and it can
 * be built from serial strings or from ready-made serial objects.
 */
using System.Collections.Generic;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class DeleteSpy : AbstractCommandListDevices
    {
        public DeleteSpy(byte[] payload) : base(payload) { }
        public DeleteSpy(short cmdId, List<string> devicesWithPrefix) : base(cmdId, devicesWithPrefix) { }        
        public DeleteSpy(short cmdId, List<BinDeviceSerialWithPrefix> binDevicesWithPrefix) : base(cmdId, binDevicesWithPrefix) { }        
    }
}
