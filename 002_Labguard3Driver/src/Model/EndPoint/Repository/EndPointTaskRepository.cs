/*
 * Stores endpoint task entries in a locked list. Read returns null when no entry matches and
 * throws if two entries share an endpoint. GetAll returns a copy that stays stable while the list
 * changes.
 */
namespace Labguard3Driver.Model.EndPoint.Repository
{
	using System.Collections.Generic;
	using System.Linq;
	using Common;
	using Entity;

	internal class EndPointTaskRepository : IEndPointTaskRepository
	{
		private readonly SynchronizedList<EndPointTaskEntity> tasks = new SynchronizedList<EndPointTaskEntity>();

		public void Create(EndPointTaskEntity task)
		{
			tasks.Add(task);
		}

		public EndPointTaskEntity Read(string endPoint)
		{
			return tasks.SingleOrDefault(t => t.EndPoint == endPoint);
		}

		public void Remove(EndPointTaskEntity task)
		{
			tasks.Remove(task);
		}

		public void DeleteAll()
		{
			tasks.Clear();
		}

		public List<EndPointTaskEntity> GetAll()
		{
			return tasks.ToList();
		}
	}
}
