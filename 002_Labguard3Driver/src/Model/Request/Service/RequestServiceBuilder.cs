/*
 * Builds a new service on each call, whose pending request repository is obtained through the
 * given instance collector.
 */
namespace Labguard3Driver.Model.Request.Service
{
	using InstanceCollector;
	using Repository;

	internal static class RequestServiceBuilder
	{
		public static IRequestService GetInstance(IInstanceCollector instanceCollector)
		{
			return new RequestService
			{
				PendingRequestRepository = PendingRequestRepositoryBuilder.GetInstance(instanceCollector)
			};
		}
	}
}
