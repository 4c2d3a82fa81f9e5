namespace PeldeLin.Common.DataArchive
{
    /// <summary>
    /// Enumerates all model types (data sized encoded with "version" nomenclature). To indentify by "code"
    /// </summary>
    public enum EnumModelType : byte
    {
        /// <summary>
        /// Measure (value read by probes).
        /// </summary>
        Measure_V1 = 10,

        /// <summary>
        /// Records all probes events.
        /// </summary>
        Event_V1 = 20,

        /// <summary>
        /// Values are the identifying codes, spaced by tens, so renumbering any member changes
        /// which model a code names.
        /// </summary>
        MonitoredUnitEvent_V1 = 30,

        /// <summary>
        /// Audit trail to intially address security
        /// </summary>
        AuditTrail_V1 = 40
    }
}
