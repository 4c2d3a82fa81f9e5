/*
 * Forwards lists of event and answer commands to the integrator's command receiver, reached
 * through the driver context. Any exception the receiver throws is logged and swallowed.
 */
using Labguard3Driver.Context;
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    internal class CommandsForIntegratorRepository : ICommandsForIntegratorRepository
    {
        public ILabguard3DriverContext Labguard3DriverContext { get; set; }

        /// <summary>
        /// Returns the receiver's own result, or false when the receiver throws.
        /// </summary>
        public bool WriteEvents(System.Collections.Generic.List<ICommand> commands)
        {
            try
            {

                return Labguard3DriverContext.CommandsReceiver.OnEventsReceived(commands);
            }
            catch
            {
                Labguard3DriverContext.Logger.Error("Exception occurs when events are treat by integrator");
                return false;
            }
        }

        /// <summary>
        /// Unlike WriteEvents, no result reaches the caller here; a throw from the receiver is only
        /// logged.
        /// </summary>
        public void WriteAnswers(System.Collections.Generic.List<ICommand> commands)
        {
            try
            {
                Labguard3DriverContext.CommandsReceiver.OnAnswersReceived(commands);
            }
            catch
            {
                Labguard3DriverContext.Logger.Error("Exception occurs when answers are treat by integrator");
            }
        }
    }
}
