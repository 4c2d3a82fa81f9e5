/*
 * Creates the repository once per instance collector and stores it there, so later calls with the
 * same collector return the same repository.
 */
namespace Labguard3Driver.Model.EndPoint.Repository
{
	using InstanceCollector;

	internal static class EndPointTaskRepositoryBuilder
	{
		public static IEndPointTaskRepository GetInstance(IInstanceCollector instanceCollector)
		{
			instanceCollector.EndPointTaskRepository = instanceCollector.EndPointTaskRepository ?? new EndPointTaskRepository();
			return instanceCollector.EndPointTaskRepository;
		}
	}
}
