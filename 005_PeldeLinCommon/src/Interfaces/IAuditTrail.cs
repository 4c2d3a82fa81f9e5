using System;

namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Generic audit trail's properties (optional depends of classe inheriting)
    /// </summary>
    public interface IAuditTrail
    {
        /// <summary>
        /// When the action occured.
        /// </summary>
        DateTime DateAction { get; set; }

        /// <summary>
        /// Type deduced from context, by the standard constructor.
        /// </summary>
        short Type { get; set; }

        /// <summary>
        /// Emitting User_Id.
        /// </summary>
        int? UserId { get; set; }

        /// <summary>
        /// Impacted monitoredUnit.
        /// </summary>
        int? MonitoredUnitId { get; set; }

        /// <summary>
        /// Impacted measuringPoint.
        /// </summary>
        int? MeasuringPointId { get; set; }

        /// <summary>
        /// Impacted deviceId.
        /// </summary>
        int? DeviceId { get; set; }

        /// <summary>
        /// Impacted alarmThresholdId.
        /// </summary>
        int? AlarmThresholdId { get; set; }

        /// <summary>
        /// Impacted alarmTechnicalId.
        /// </summary>
        int? AlarmTechnicalId { get; set; }

        /// <summary>
        /// commandId.
        /// </summary>
        int? CommandId { get; set; }

        /// <summary>
        /// User??
        /// </summary>
        int? UserActionId { get; set; }

        /// <summary>
        /// Display info
        /// </summary>
        string Info { get; set; }

        /// <summary>
        /// Compressed Deserialized details
        /// </summary>
        byte[] Details { get; set; }
    }
}
