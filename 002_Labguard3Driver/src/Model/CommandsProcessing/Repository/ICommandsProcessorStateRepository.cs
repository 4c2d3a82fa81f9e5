/*
 * Stores command processor state per endpoint, looked up by endpoint string, with a full reset.
 */
using Labguard3Driver.Model.CommandsProcessing.Entity;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    interface ICommandsProcessorStateRepository
    {
        void CreateOrUpdate(CommandsProcessorStatetEntity state);
        CommandsProcessorStatetEntity Read(string endPoint);
        void Clear();
    }
}
