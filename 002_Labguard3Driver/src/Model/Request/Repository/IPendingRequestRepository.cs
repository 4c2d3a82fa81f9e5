/*
 * Declares a store of pending ICommand requests, looked up by a list of uint serial numbers and
 * emptied all at once by Clear.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Model.Request.Repository
{
    internal interface IPendingRequestRepository
    {
        bool HasRequest(List<uint> serialNumbers);
        ICommand GetNextRequest(List<uint> serialNumbers);
        void AddRequest(ICommand commands);
        void Clear();
    }
}
