/*
 * Callback contract for delivering decoded event and answer commands and network notifications to
 * the consumer; only event delivery returns a result.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.CommandsProcessing.Entity;

namespace Labguard3Driver
{
    public interface ICommandsReceiver
    {
        bool OnEventsReceived(List<ICommand> commands);
        void OnAnswersReceived(List<ICommand> commands);

        void OnNetworkNotification(NetworkNotificationEntity networkNotificationEntity);
    }
}
