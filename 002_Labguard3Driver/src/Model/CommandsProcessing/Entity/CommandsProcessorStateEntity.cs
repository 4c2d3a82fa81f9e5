/*
 * Holds the processor state for one endpoint: its address string, its endpoint type and its last
 * version-request time.
 */
using System;

namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    public class CommandsProcessorStatetEntity
    {
        public string EndPoint { get; set; }
        public EndPointType Type { get; set; }
        public DateTime LastGetVersion { get; set; }
    }
}
