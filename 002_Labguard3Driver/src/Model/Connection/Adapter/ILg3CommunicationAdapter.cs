/*
 * Bridges the model to the link layer: feeds received bytes into a reception state, builds
 * communication frames from a functional frame or from raw endpoint bytes, wraps frames for
 * sending, checks a CRC and reports the maximum frame size.
 */
using System.Collections.Generic;
using Labguard3Driver.Model.Common.Entity;
using Labguard3Driver.Model.Connection.Entity;

namespace Labguard3Driver.Model.Connection.Adapter
{
    interface ILg3CommunicationAdapter
    {
        int GetMaximumSizeOfCommunicationFrame();
        bool FrameReceive(byte data, ReceptionStateEntity receptionState);
        List<CommunicationFrameEntity> BuildCommunicationFrameEntity(FunctionalFrameEntity functionalFrame);
        EncapsulatedFrameEntity BuildEncapsulatedFrameEntity(List<CommunicationFrameEntity> communicationFrameEntities);
        CommunicationFrameEntity BuildCommunicationFrame(string endPoint, byte[] data, byte size);
        bool CheckCrc(byte[] receptionStateData);
    }
}
