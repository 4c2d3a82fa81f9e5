/*
 * Creates the network repository on first use and keeps it on the instance collector, so all
 * callers share one device tree.
 */
using Labguard3Driver.InstanceCollector;

namespace Labguard3Driver.Model.CommandsProcessing.Repository
{
    class NetworkRepositoryBuilder
    {
        public static INetworkRepository GetInstance(IInstanceCollector instanceCollector)
        {
            instanceCollector.NetworkRepository = instanceCollector.NetworkRepository ?? new NetworkRepository();
            return instanceCollector.NetworkRepository;
        }
    }
}
