/*
 * Creates a NetworkService whose only dependency, the network repository, is obtained from the
 * instance collector through its builder.
 */
using Labguard3Driver.InstanceCollector;
using Labguard3Driver.Model.CommandsProcessing.Repository;

namespace Labguard3Driver.Model.CommandsProcessing.Service
{
    internal class NetworkServiceBuilder
    {
        public static INetworkService GetInstance(IInstanceCollector instanceCollector)
        {
             return new NetworkService
            {
                NetworkRepository = NetworkRepositoryBuilder.GetInstance(instanceCollector)
            };
        }
    }
}
