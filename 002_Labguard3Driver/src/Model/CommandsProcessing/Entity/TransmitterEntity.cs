/*
 * One transmitter and the probes attached to it; Probes starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    public class TransmitterEntity
    {
        public UInt32 SerialNumber { get; set; }
        public List<ProbeEntity> Probes { get; set; } = new List<ProbeEntity> ();
    }
}
