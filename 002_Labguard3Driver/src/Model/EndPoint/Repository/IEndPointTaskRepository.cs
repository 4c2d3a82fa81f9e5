/*
 * Store of per-endpoint task entities: add one, read by endpoint, remove one, delete all, or list
 * them all.
 */
using System.Collections.Generic;
using Labguard3Driver.Model.Common.Entity;
using Labguard3Driver.Model.EndPoint.Entity;
using Labguard3Driver.Model.Processor.Entity;

namespace Labguard3Driver.Model.EndPoint.Repository
{
    interface IEndPointTaskRepository
    {
        void Create(EndPointTaskEntity task);
        EndPointTaskEntity Read(string endPoint);
        void Remove(EndPointTaskEntity task);
        void DeleteAll();
        List<EndPointTaskEntity> GetAll();
    }
}
