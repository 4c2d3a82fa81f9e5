/*
 * Manages endpoint tasks by endpoint string: get, add, remove one, stop all.
 */
using Labguard3Driver.Model.EndPoint.Entity;

namespace Labguard3Driver.Model.EndPoint.Service
{
    interface IEndPointTaskService
    {
        EndPointTaskEntity Get(string endPoint);
        void Add(EndPointTaskEntity endPointTask);
        void Remove(string endPoint);
        void StopAll();
    }
}
