/*
 * Returns a new adapter on each call; nothing is cached.
 */
namespace Labguard3Driver.Model.Processor.Adapter
{
	internal class FrameManagerAdapterBuilder
	{
		internal static IFrameManagerAdapter GetInstance()
		{
			return new FrameManagerAdapter();
		}
	}
}
