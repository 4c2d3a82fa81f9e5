namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// This structure is generated automatically, so do not modify. Update PeldeLin_Scriptor_CodeAndDbWithXsltEngine folder instead.
    /// </summary>
    public enum EnumAlertSystemType : byte
    {
        /// <summary>
        /// Values skip 0, 1, 3, 5 and 9, so the default value zero names no member.
        /// </summary>
        SpyRFModem_DryContact = 2,

        SpyRFAlarm = 4,

        NanoSpyModem_LED = 6,

        NanoSpyModem_DryContact = 7,

        NanoSpyModem_Buzzer = 8,

        NanoSpyRelayAlarm_LED = 10,

        NanoSpyRelayAlarm_DryContact = 11,

        NanoSpyRelayAlarm_Buzzer = 12,

        LabguardReceiver_DryContact = 13,

        LabguardTransmitter_DryContactInput = 14,
    }
}
