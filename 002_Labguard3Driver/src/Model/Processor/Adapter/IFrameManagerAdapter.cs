/*
 * Turns a received communication frame into a pending frame, and a device's collected pending
 * frames into commands.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Model.Connection.Entity;
using Labguard3Driver.Model.Processor.Entity;

namespace Labguard3Driver.Model.Processor.Adapter
{
    interface IFrameManagerAdapter
    {
        PendingFrameEntity BuildPendingFrame(CommunicationFrameEntity frame);
        List<ICommand> BuildCommandsFromWorkingFrames(uint deviceId, List<PendingFrameEntity> tmpWorkingFrames);
    }
}
