/*
 * Creates the repository once per instance collector and keeps it there, so all analyzers built
 * from one collector share the working frames.
 */
namespace Labguard3Driver.Model.Processor.Repository
{
	using InstanceCollector;

	internal class WorkingPendingFrameRepositoryBuilder
	{
		public static IWorkingPendingFrameRepository GetInstance(IInstanceCollector instanceCollector)
		{
			instanceCollector.WorkingPendingFrameRepository = instanceCollector.WorkingPendingFrameRepository ?? new WorkingPendingFrameRepository();
			return instanceCollector.WorkingPendingFrameRepository;
		}
	}
}
