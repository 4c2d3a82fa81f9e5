/*
 * Creates the pending request repository only when the collector has none and stores it there, so
 * later calls return that same instance.
 */
namespace Labguard3Driver.Model.Request.Repository
{
	using InstanceCollector;

	internal class PendingRequestRepositoryBuilder
	{
		public static IPendingRequestRepository GetInstance(IInstanceCollector instanceRepo)
		{
			instanceRepo.PendingRequestRepository = instanceRepo.PendingRequestRepository ?? new PendingRequestRepository();
			return instanceRepo.PendingRequestRepository;
		}
	}
}
