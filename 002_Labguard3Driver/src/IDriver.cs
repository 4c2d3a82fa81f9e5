/*
 * Public driver surface: start, stop, and submit one outbound command.
 */
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver
{
    public interface IDriver
    {
        void Run();
        void Stop();
        void SendRequest(ICommand command);
    }
}
