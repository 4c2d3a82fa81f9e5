/*
 * Sends one functional frame toward the connection.
 */
using Labguard3Driver.Model.Common.Entity;

namespace Labguard3Driver.Model.Connection.Service
{
    interface IOutputConnectionService
    {
        void Send(FunctionalFrameEntity functionalFrameEntity);
    }
}
