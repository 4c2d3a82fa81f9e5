/*
 * Byte transport keyed by endpoint string: receive events, new-endpoint events, send, start and
 * stop.
 */
using System;

namespace Labguard3Driver
{
    public interface IConnection
    {
        event Action<string, byte[]> DataReceived;
        event Action<string> NewEndPoint;

        void Send(string endPoint, byte[] data);
        void Run();
        void Stop();
    }
}
