/*
 * Identifies one probe by its serial number only.
 */
using System;

namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    public class ProbeEntity
    {
        public UInt32 SerialNumber { get; set; }
    }
}
