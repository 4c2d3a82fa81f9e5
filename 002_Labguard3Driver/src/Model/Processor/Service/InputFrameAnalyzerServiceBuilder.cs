/*
 * Builds a new analyzer on each call, with its own new adapter. The working frame repository is
 * cached in the collector, so analyzers built with one collector share working frames. The input
 * repository comes from its own builder.
 */
namespace Labguard3Driver.Model.Processor.Service
{
	using Connection.Repository;
	using Context;
	using InstanceCollector;
	using Adapter;
	using Repository;

	internal static class InputFrameAnalyzerServiceBuilder
	{
		public static IInputFrameAnalyzerService GetInstance(ILabguard3DriverContext context,
			IInstanceCollector instanceCollector)
		{
			return new InputFrameAnalyzerService
			{
				Context = context,
				InputCommunicationFrameRepository = InputCommunicationFrameRepositoryBuilder.GetInstance(instanceCollector),
				WorkingPendingFrameRepository = WorkingPendingFrameRepositoryBuilder.GetInstance(instanceCollector),
				FrameManagerAdapter = FrameManagerAdapterBuilder.GetInstance()
			};
		}
	}
}
