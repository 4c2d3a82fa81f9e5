using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic Alarm's properties
    /// </summary>
    public interface IAlarm
    {
        /// <summary>
        /// Wired in DB and Json (values meanings depends of inheritance)
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Awired in DB and Json
        /// </summary>
        byte Type { get; }

        /// <summary>
        /// Customer id wired in DB and Json
        /// </summary>
        int Customer_Id { get; }

        /// <summary>
        /// Wired in DB and Json
        /// </summary>
        DateTime DateAlarm { get; }

        /// <summary>
        /// The value used, else the watched symbolic value;
        /// </summary>
        bool IsThreshold { get; }

    }
}
