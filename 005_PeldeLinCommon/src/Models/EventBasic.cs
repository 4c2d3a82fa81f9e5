/*
 * A dated event record that holds its event type and free-text comments.
 */
using PeldeLin.Common.Enums;
using System;

namespace PeldeLin.Common.Models
{
    public class EventBasic
    {
        public DateTime Date { get; set; }
        public EnumEventType Type { get; set; }
        public string Comments { get; set; }
    }
}
