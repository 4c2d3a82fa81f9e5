/*
 * Passes either a raw payload or a list of prefixed serials unchanged to AbstractListDevices, and
 * adds no fields of its own.
 */
using System.Collections.Generic;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Messages.AccessPoint
{
    public class ListDevices : AbstractListDevices
    {
        public ListDevices(byte[] paylaod) : base(paylaod) { }

        public ListDevices(List<string> devicesWithPrefix) : base(devicesWithPrefix) { }
    }
}
