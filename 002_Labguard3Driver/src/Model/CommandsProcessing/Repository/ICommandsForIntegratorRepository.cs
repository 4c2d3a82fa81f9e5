/*
 * Hands decoded events and answers to the integrator; only writing events returns a boolean
 * result.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.Connection.Entity;
using Labguard3Driver.Model.Connection.Service;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    interface ICommandsForIntegratorRepository
    {
        bool WriteEvents(List<ICommand> commands);
        void WriteAnswers(List<ICommand> commands);
    }
}
