/*
 * Stores one state entry per endpoint string in a synchronized list and replaces the whole entry
 * on update.
 */
using Labguard3Driver.Model.CommandsProcessing.Entity;
using System.Linq;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    internal class CommandsProcessorStateRepository : ICommandsProcessorStateRepository
    {
        private readonly Common.SynchronizedList<CommandsProcessorStatetEntity> endPoints = new Common.SynchronizedList<CommandsProcessorStatetEntity>();

        public void CreateOrUpdate(CommandsProcessorStatetEntity state)
        {
            // The incoming object replaces the stored one rather than merging fields, so a new
            // state without LastGetVersion set drops the old time.
            if (endPoints.Any(e => state.EndPoint == e.EndPoint))
            {
                endPoints[endPoints.FindIndex(e => e.EndPoint == state.EndPoint)] = state;
            }
            else
            {
                endPoints.Add(state);
            }
        }

        public CommandsProcessorStatetEntity Read(string endPoint)
        {
            // Returns null for an unknown endpoint; SingleOrDefault relies on CreateOrUpdate
            // keeping one entry per endpoint.
            return endPoints.SingleOrDefault(e => e.EndPoint == endPoint);
        }

        public void Clear()
        {
            this.endPoints.Clear();
        }
    }
}
