/*
 * Stores reception state per endpoint: create, update, read by endpoint, clear all.
 */
using Labguard3Driver.Model.Connection.Entity;

namespace Labguard3Driver.Model.Connection.Repository
{
    interface IReceptionStateRepository
    {
        void Create(ReceptionStateEntity state);
        void Update(ReceptionStateEntity state);
        ReceptionStateEntity Read(string endPoint);
        void Clear();
    }
}
