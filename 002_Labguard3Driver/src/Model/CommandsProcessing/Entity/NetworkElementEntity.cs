/*
 * One network device: its serial number, its type, its parent's serial number, and the endpoint it
 * was reached through.
 */
using System;

namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    class NetworkElementEntity
    {
        public uint SerialNumber { get;  set; }
        public DeviceType Type { get;  set; }
        public uint ParentSerialNumber { get; set; }

        public string EndPoint { get; internal set; }
    }
}
