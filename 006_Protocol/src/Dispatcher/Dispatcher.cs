/*
 * Accepts TCP connections on its own thread and hands each socket still connected after accept,
 * wrapped in a ClientDispatcher, to a DispatcherManager built from the optional config path. Start
 * raises IsRunning, starts the manager, then starts the listening thread. Stop lowers the flag,
 * stops the listener so a pending accept fails, stops the manager and joins the thread.
 */
using PeldeLin.Common.Utils;
using PeldeLin.Protocol.Dispatcher.Manager;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PeldeLin.Protocol.Dispatcher
{
    public class Dispatcher
    {
        TcpListener listener;
        private readonly DispatcherManager clientManager;

        readonly IPAddress ipAddress;
        readonly int port;
        Thread listenerThread;
        public Dispatcher(IPAddress ipAddress, int port, string configFilePath = null)
        {
            this.ipAddress = ipAddress;
            this.port = port;
            clientManager = new DispatcherManager(configFilePath);
        }
        public bool IsRunning { get; private set; }
        public void Start()
        {
            // Set before the thread starts so that the first check of the accept loop passes.
            IsRunning = true;
            clientManager.Start();
            listenerThread = new Thread(Listen) { Name = "ListenerThread" };
            listenerThread.Start();
        }
        public void Stop()
        {
            IsRunning = false;
            listener.Stop();
            clientManager.Stop();
            listenerThread.Join();
        }
        async void Listen()
        {
            listener = new TcpListener(ipAddress, port);
            // Turning IPv6Only off lets an IPv6 address accept IPv4 clients as well, through one
            // socket.
            listener.Server.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, false);
            listener.Start();
            Logger.Info($"Start listening port {port}");
            while (IsRunning)
            {
                try
                {
                    Socket newSocket = await listener.AcceptSocketAsync();
                    if (newSocket.Connected)
                    {
                        var client = new ClientDispatcher(newSocket);
                        clientManager.AddClient(client);
                    }
                    else
                    {
                        Logger.Error($"Listen : socketClient NOT Connected");
                    }
                }
                catch (Exception)
                {
                    // An accept failure while running is dropped and the loop tries again; after
                    // Stop it ends the method.
                    if (!IsRunning)
                        return;
                }
            }
            Logger.Info($"Stop listening port {port}");
        }
    }
}
