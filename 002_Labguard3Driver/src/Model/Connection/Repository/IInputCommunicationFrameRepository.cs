/*
 * Queue of received communication frames, dequeued per endpoint, with a full clear.
 */
using Labguard3Driver.Model.Connection.Entity;
using Labguard3Driver.Model.Connection.Service;

namespace Labguard3Driver.Model.Connection.Repository
{
    interface IInputCommunicationFrameRepository
    {
        void Enqueue(CommunicationFrameEntity frame);
        CommunicationFrameEntity Dequeue(string endPoint);
        void Clear();
    }
}
