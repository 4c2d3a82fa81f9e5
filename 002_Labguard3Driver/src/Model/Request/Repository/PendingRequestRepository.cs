/*
 * Holds pending commands in a separate first-in, first-out queue for each serial number, using
 * concurrent collections so threads can share them. Commands are filed under their own serial
 * number and are taken out by scanning a caller's list of serial numbers in list order.
 */
namespace Labguard3Driver.Model.Request.Repository
{
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Linq;
	using Lg3CommunicationObjects;

	internal class PendingRequestRepository : IPendingRequestRepository
	{
		private ConcurrentDictionary<uint, ConcurrentQueue<ICommand>> Commands { get; } =
			new ConcurrentDictionary<uint, ConcurrentQueue<ICommand>>();

		public bool HasRequest(List<uint> serialNumbers)
		{
			return serialNumbers.Any(s => Commands.ContainsKey(s) && Commands[s].Count > 0);
		}

		public ICommand GetNextRequest(List<uint> serialNumbers)
		{
			ICommand command = null;
			// Picks the first listed serial number that has a queued command; the result stays
			// null if the dequeue finds nothing.
			uint serialNumber = serialNumbers.FirstOrDefault(s => Commands.ContainsKey(s) && Commands[s].Count > 0);
			if (Commands.TryGetValue(serialNumber, out ConcurrentQueue<ICommand> queue))
			{
				queue.TryDequeue(out command);
			}

			return command;
		}

		public void AddRequest(ICommand command)
		{
			// Only a serial number's first command creates its queue, so later commands join that
			// queue in arrival order.
			Commands.TryAdd(command.SerialNumber, new ConcurrentQueue<ICommand>());
			Commands[command.SerialNumber].Enqueue(command);
		}

		public void Clear()
		{
			Commands.Clear();
		}
	}
}
