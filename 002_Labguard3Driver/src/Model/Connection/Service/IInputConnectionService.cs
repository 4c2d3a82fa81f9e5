/*
 * Accepts raw data received from an endpoint for queuing; Clear drops it.
 */
using Labguard3Driver.Model.Connection.Entity;

namespace Labguard3Driver.Model.Connection.Service
{
    interface IInputConnectionService
    {
        void EnqueueFrame(string endPoint, ConnectionFrameEntity dataReceived);
        void Clear();
    }
}
