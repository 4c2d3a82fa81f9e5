/*
 * Forwards each request command to the pending request repository without checking it.
 */
namespace Labguard3Driver.Model.Request.Service
{
	using Lg3CommunicationObjects;
	using Repository;

	internal class RequestService : IRequestService
	{
		public IPendingRequestRepository PendingRequestRepository { get; set; }

		public void AddRequest(ICommand command)
		{
			PendingRequestRepository.AddRequest(command);
		}
	}
}
