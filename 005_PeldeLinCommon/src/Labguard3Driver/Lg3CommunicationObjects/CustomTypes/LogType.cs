/*
 * Byte-sized log kinds. The explicit 4 makes the values 0, 1, 4 and 5, leaving 2 and 3 unused.
 */
namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public enum LogType : byte
    {
        TransmitterEvents,
        ProbeMeasurements,
        ProbeAlarms = 4,
        ProbeEvents,
    }
}
