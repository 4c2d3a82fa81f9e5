using Labguard3Driver.Context;
using Labguard3Driver.InstanceCollector;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    /// <summary>
    /// Builder of NetworkNotificationRepository
    /// </summary>
    internal static class NetworkNotificationRepositoryBuilder
    {
        /// <summary>
        /// Return an instance of INetworkNotificationRepository.
        /// </summary>
        /// <param name="context">The component context.</param>
        /// <param name="instanceCollector">The instance collector.</param>
        /// <returns>The instance of INetworkNotificationRepository.</returns>
        public static INetworkNotificationRepository GetInstance(ILabguard3DriverContext context, IInstanceCollector instanceCollector)
        {
            // The first call fixes the context. Later calls return the cached instance and ignore
            // their context argument.
            return instanceCollector.NetworkNotificationRepository = instanceCollector.NetworkNotificationRepository ?? new NetworkNotificationRepository() { Labguard3DriverContext = context };
        }
    }
}
