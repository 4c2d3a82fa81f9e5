/*
 * Declares one operation that takes a single ICommand request.
 */
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Model.Request.Service
{
    internal interface IRequestService
    {
        void AddRequest(ICommand commands);
    }
}
