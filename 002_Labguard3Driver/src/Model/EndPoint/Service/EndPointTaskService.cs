/*
 * Thin layer over the endpoint task repository that adds removal by endpoint name and a stop-all
 * step.
 */
namespace Labguard3Driver.Model.EndPoint.Service
{
	using System.Linq;
	using System.Threading.Tasks;
	using Context;
	using Entity;
	using Repository;

	internal class EndPointTaskService : IEndPointTaskService
	{
		public ILabguard3DriverContext Context { get; set; }
		public IEndPointTaskRepository EndPointTaskRepository { get; set; }

		public void Add(EndPointTaskEntity endPointTask)
		{
			EndPointTaskRepository.Create(endPointTask);
		}

		public EndPointTaskEntity Get(string endPoint)
		{
			return EndPointTaskRepository.Read(endPoint);
		}

		public void Remove(string endPoint)
		{
			EndPointTaskEntity endPointTask = EndPointTaskRepository.Read(endPoint);
			if (endPointTask != null)
			{
				EndPointTaskRepository.Remove(endPointTask);
			}
		}

		public void StopAll()
		{
			// Works on a copy of the entries. All loops are cancelled first so they wind down
			// together, then WaitAll blocks until each has exited. Only then are the entries
			// dropped, so Get returns null afterward.
			var endPointTasks = EndPointTaskRepository.GetAll();

			foreach (EndPointTaskEntity endPointTask in endPointTasks)
			{
				endPointTask.TokenSource.Cancel();
			}

			Task.WaitAll(endPointTasks.Select(ep => ep.Task).ToArray());
			EndPointTaskRepository.DeleteAll();
		}
	}
}
