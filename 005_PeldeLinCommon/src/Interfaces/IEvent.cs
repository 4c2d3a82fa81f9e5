using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Généric monitored unit event
    /// </summary>
    public interface IEvent
    {
        /// <summary>
        /// Date of current event
        /// </summary>
        DateTime DateEvent { get; set; }

        /// <summary>
        /// Current Event type
        /// </summary>
        byte Type { get; set; }

        /// <summary>
        /// Comment linked to this event
        /// </summary>
        string Comments { get; set; }

        /// <summary>
        /// End date (for closed result)
        /// </summary>
        DateTime? EndDate { get; set; }

        /// <summary>
        /// Linked user
        /// </summary>
        int? User_Id { get; set; }
    }
}
