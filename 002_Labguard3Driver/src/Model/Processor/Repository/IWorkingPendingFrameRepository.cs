/*
 * Declares storage of pending frames per device, keyed by a uint device id, with calls to list,
 * append, count, fetch the last frame, create an empty entry and delete an entry.
 */
using System.Collections.Generic;
using Labguard3Driver.Model.Processor.Entity;

namespace Labguard3Driver.Model.Processor.Repository
{

    internal interface IWorkingPendingFrameRepository
    {
        List<PendingFrameEntity> GetFrames(uint deviceId);

        void Add(uint deviceId, PendingFrameEntity frame);

        void CreateIfNotExist(uint deviceId);

        void Delete(uint deviceId);

        int Count(uint deviceId);

        PendingFrameEntity GetLast(uint deviceId);
    }
}
