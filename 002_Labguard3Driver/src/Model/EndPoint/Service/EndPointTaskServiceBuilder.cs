/*
 * Builds a new service on each call; its repository comes from the collector, so services built
 * with one collector share task entries.
 */
namespace Labguard3Driver.Model.EndPoint.Service
{
	using InstanceCollector;
	using Context;
	using Repository;

	internal static class EndPointTaskServiceBuilder
	{
		public static IEndPointTaskService GetInstance(ILabguard3DriverContext context,
			IInstanceCollector instanceCollector)
		{
			return new EndPointTaskService
			{
				Context = context,
				EndPointTaskRepository = EndPointTaskRepositoryBuilder.GetInstance(instanceCollector)
			};
		}
	}
}
