/*
 * Implements IConnection as a TCP server. Run starts a listener thread that accepts connections on
 * every local address and hands each one to ClientManager. ClientManager's IP-keyed data and
 * new-endpoint events are re-raised here unchanged. Send routes bytes to the connection whose IP
 * matches. Stop clears IsRunning before stopping the listener, so the accept loop can tell
 * shutdown apart from an ordinary accept error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Labguard3Driver;
using PeldeLin.Common.Utils;
using System.Threading;

namespace SyraNix.LabguardAccessPoint.TcpConnection
{
    public class TcpConnection : IConnection
    {
        Thread thread;
        TcpListener listener;
        private readonly int port;
        readonly ClientManager clientManager;

        public bool IsRunning { get; private set; } = false;

        public event Action<string, byte[]> DataReceived;
        public event Action<string> NewEndPoint;

        public TcpConnection(int port)
        {
            this.port = port;

            clientManager = new ClientManager();
            clientManager.OnDataReceived += ClientManager_OnDataReceived;
            clientManager.OnNewEndPoint += ClientManager_OnNewEndPoint;
        }

        private void ClientManager_OnNewEndPoint(string endPoint)
        {
            NewEndPoint?.Invoke(endPoint);
        }

        private void ClientManager_OnDataReceived(string endPoint, byte[] data)
        {
            DataReceived?.Invoke(endPoint, data);
        }

        public void Run()
        {
            IsRunning = true;
            thread = new Thread(ListenerThread) { Name = "ListenerThread" };
            thread.Start();
        }

        public void Stop()
        {
            IsRunning = false;
            // Stopping the listener makes the blocked AcceptTcpClient throw, which is how the
            // listener thread leaves its wait.
            listener.Stop();
            clientManager.Stop();
            // Waits for the listener thread to return after all client connections are closed.
            thread.Join();
        }

        public void Send(string endPoint, byte[] data)
        {
            clientManager.Send(endPoint, data);
        }

        private void ListenerThread()
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            Logger.Info("Start listening port " + port);
            while (IsRunning)
            {
                try
                {
                    var tcpClient = listener.AcceptTcpClient();
                    if (tcpClient.Connected)
                    {
                        ClientAccessPoint client = new ClientAccessPoint(tcpClient);
                        clientManager.AddClient(client);
                    }
                }
                catch (Exception)
                {
                    // During shutdown the thread returns here and skips the stop log. Other accept
                    // errors are ignored, and the loop tries again.
                    if (!IsRunning) return;
                }
            }

            Logger.Info("Stop listening port " + port);
        }
    }
}
