/*
 * Emptying command over a device list; layout comes from the device-list base, and it is built
 * here only from serial strings.
 */
using System.Collections.Generic;
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class Emptying : AbstractCommandListDevices
    {
        public Emptying(byte[] payload) : base(payload) { }
        public Emptying(short cmdId, List<string> devicesWithPrefix) : base(cmdId, devicesWithPrefix) { }        
    }
}
