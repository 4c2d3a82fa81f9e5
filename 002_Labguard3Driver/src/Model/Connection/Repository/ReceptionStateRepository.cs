namespace Labguard3Driver.Model.Connection.Repository
{
    using System.Linq;
    using Labguard3Driver.InstanceCollector;
    using Labguard3Driver.Model.Common;
    using Labguard3Driver.Model.Connection.Entity;

    /// <summary>
    /// Implementation of repository of reception state.
    /// </summary>
    internal class ReceptionStateRepository : IReceptionStateRepository
    {
        /// <summary>
        /// Gets the current reception states of each endpoint.
        /// </summary>
        private readonly SynchronizedList<ReceptionStateEntity> states = new SynchronizedList<ReceptionStateEntity>();

        /// <inheritdoc />
        public void Create(ReceptionStateEntity state)
        {
            // There is no check for duplicates. Read uses SingleOrDefault, which throws once two
            // states share an endpoint, so each endpoint must be created only once.
            this.states.Add(state);
        }

        /// <inheritdoc />
        public void Update(ReceptionStateEntity state)
        {
            // FindIndex returns -1 for an unknown endpoint, and the indexer then throws. The
            // stored entity is replaced by reference, not merged.
            this.states[this.states.FindIndex(ind => ind.EndPoint == state.EndPoint)] = state;
        }

        /// <inheritdoc />
        public ReceptionStateEntity Read(string endPoint)
        {
            // Returns null when the endpoint has no state yet.
            return this.states.SingleOrDefault(s => s.EndPoint == endPoint);
        }

        /// <inheritdoc />
        public void Clear()
        {
            this.states.Clear();
        }
    }

    /// <summary>
    /// Builder for <see cref="ReceptionStateRepository"/>.
    /// </summary>
    internal static class ReceptionStateRepositoryBuilder
    {
        /// <summary>
        /// Gets the instance of the reception state repository.
        /// </summary>
        /// <param name="instanceCollector">Intances collector</param>
        /// <returns>The singleton of the reception state repository</returns>
        public static IReceptionStateRepository GetInstance(IInstanceCollector instanceCollector)
        {
            // The instance is created once and shared through the collector.
            instanceCollector.ReceptionStateRepository = instanceCollector.ReceptionStateRepository ?? new ReceptionStateRepository(); 
            return instanceCollector.ReceptionStateRepository;
        }
    }
}
