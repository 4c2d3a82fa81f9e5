/*
 * Ties an endpoint to its processor task and to the token source that cancels that task.
 */
namespace Labguard3Driver.Model.EndPoint.Entity
{
	using System.Threading;
	using System.Threading.Tasks;

	internal class EndPointTaskEntity
	{
		public string EndPoint { get; set; }
		public Task Task { get; set; }
		public CancellationTokenSource TokenSource { get; internal set; }
	}
}
