/*
 * Keeps, for each device serial number, the ordered list of frames collected so far for a message
 * that is still incomplete.
 */
namespace Labguard3Driver.Model.Processor.Repository
{
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Linq;
	using Common;
	using Entity;

	internal class WorkingPendingFrameRepository : IWorkingPendingFrameRepository
	{
		private ConcurrentDictionary<uint, SynchronizedList<PendingFrameEntity>> WorkingPendingFrames { get; } =
			new ConcurrentDictionary<uint, SynchronizedList<PendingFrameEntity>>();

		/// <summary>
		/// Appends only to a list that already exists. For an unknown device it stores a new empty
		/// list and the frame is not kept, so CreateIfNotExist must run first.
		/// </summary>
		public void Add(uint deviceId, PendingFrameEntity frame)
		{
			WorkingPendingFrames.AddOrUpdate(deviceId, new SynchronizedList<PendingFrameEntity>(),
				(k, v) =>
				{
					v.Add(frame);
					return v;
				});
		}

		public List<PendingFrameEntity> GetFrames(uint deviceId)
		{
			// The indexer throws KeyNotFoundException for a device that has no list yet; otherwise
			// a copy of the list is returned.
			return WorkingPendingFrames[deviceId].ToList();
		}

		public void Delete(uint deviceId)
		{
			// Empties the list rather than removing the key, so the device stays registered.
			WorkingPendingFrames.AddOrUpdate(deviceId, new SynchronizedList<PendingFrameEntity>(),
				(k, v) =>
				{
					v.Clear();
					return v;
				});
		}

		public void CreateIfNotExist(uint deviceId)
		{
			WorkingPendingFrames.TryAdd(deviceId, new SynchronizedList<PendingFrameEntity>());
		}

		public int Count(uint deviceId)
		{
			int frameCount = 0;
			if (WorkingPendingFrames.TryGetValue(deviceId, out SynchronizedList<PendingFrameEntity> deviceIdWorkingFrames))
			{
				frameCount = deviceIdWorkingFrames.Count;
			}

			return frameCount;
		}

		public PendingFrameEntity GetLast(uint deviceId)
		{
			PendingFrameEntity frame = null;
			if (WorkingPendingFrames.TryGetValue(deviceId, out SynchronizedList<PendingFrameEntity> deviceIdWorkingFrames))
			{
				frame = deviceIdWorkingFrames.LastOrDefault();
			}

			return frame;
		}
	}
}
