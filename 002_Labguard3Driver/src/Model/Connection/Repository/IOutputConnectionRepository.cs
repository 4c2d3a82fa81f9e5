/*
 * Sends an encapsulated frame out to its connection.
 */
using Labguard3Driver.Model.Connection.Entity;

namespace Labguard3Driver.Model.Connection.Repository
{
    interface IOutputConnectionRepository
    {
        void Send(EncapsulatedFrameEntity encapsulatedFrameEntity);
    }
}
