/*
 * Logging sink with three levels plus a separate communication-log channel.
 */
namespace Labguard3Driver
{
    public interface ILogger
    {
        void Debug(string message);
        void Error(string message);
        void Info(string message);
        void WriteCommunicationLogs(string message);
    }
}
