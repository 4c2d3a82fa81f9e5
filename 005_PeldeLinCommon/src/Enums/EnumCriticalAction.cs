/*
 * Every member is a distinct power of two on an int, so actions can be combined, as in Snooze |
 * Ack = 12.
 */
namespace PeldeLin.Common.Enums
{
    public enum EnumCriticalAction
    {
        AlertManagement = 1,
        MonitoredUnit = 2,
        Snooze = 4,
        Ack = 8,
        Inhibate = 16,
        ArchivingMonitoredUnit = 32,
        DeletingMonitoredUnit = 64,
        ActiveInactiveMetrologyElement = 128,
    }
}
