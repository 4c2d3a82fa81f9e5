/*
 * Holds a manufacturing date, a status byte and a test bench id. The date defaults to creation
 * time, and its setter relabels values as UTC without shifting them.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class ManufacturingInfos : ICustomType
    {
        public DateTime Date
        {
            get => date;

            set
            {
                date = value;
                date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }
        private DateTime date = DateTime.UtcNow;

        public byte Status { get; set; } = 0x39;

        public UInt32 TestBenchId { get; set; } = 56332;
    }
}
