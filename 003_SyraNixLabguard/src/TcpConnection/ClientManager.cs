/*
 * Keeps the list of live connections, guarded by clientsLocker, and re-raises their events keyed
 * by IP address. A client is subscribed before Start, so a rejected client still reports its
 * disconnect. An accepted client first evicts any older connection from the same IP and then joins
 * the list. Disconnect events remove clients, and this is how both StopClients and eviction shrink
 * the list.
 */
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraNix.LabguardAccessPoint.TcpConnection
{
    class ClientManager
    {
        List<ClientAccessPoint> clients;
        public event Action<string, byte[]> OnDataReceived;
        public event Action<string> OnNewEndPoint;

        readonly object clientsLocker = new object();

        public ClientManager()
        {
            clients = new List<ClientAccessPoint>();
        }

        internal void Start()
        {
             
        }

        internal void Stop()
        {
            StopClients();
        }

        private void StopClients()
        {
            lock(clientsLocker) { 
                // The loop removes nothing itself. Each Stop raises OnDisconnect synchronously,
                // and RemoveClient re-enters the reentrant clientsLocker on this same thread to
                // drop clients[0].
                while (clients.Count > 0)
                {
                    this.clients[0].Stop();
                }
            }
        }

        public IList<ClientAccessPoint> Clients => clients;

        public void AddClient(ClientAccessPoint client)
        {
            client.OnDisconnect += Client_OnDisconnect;
            client.OnMessageReceived += Client_OnMessageReceived;
            if (client.Start())
            {
                // Runs before the Add, so the new client is not yet in the list when older same-IP
                // connections are searched.
                CheckOtherClient(client);
                lock (clientsLocker)
                {
                    clients.Add(client);
                    Logger.Info("New client : " + client.EndPoint + " ;" + clients.Count + " clients");
                }
                OnNewEndPoint?.Invoke(client.EndPoint);
            }
        }

        private void Client_OnMessageReceived(object sender, byte[] data)
        {
            if(sender is ClientAccessPoint client)
            {
                OnDataReceived?.Invoke(client.EndPoint, data);
            }
        }

        internal void Send(string ipAdress, byte[] data)
        {
            ClientAccessPoint client;
            lock (clientsLocker)
            {
                client = clients.FirstOrDefault(c => c.EndPoint == ipAdress);
            }
            if (client == null)
            {
                Logger.Error($"No client for IP {ipAdress}");
                return;
            }

            // Called outside the lock. A write failure closes the client, which then leaves the
            // list through OnDisconnect.
            client.Send(data);
        }

        public void RemoveClient(ClientAccessPoint client)
        {
            lock (clientsLocker)
            {
                // Removing a client that is not in the list, such as one rejected by Start, leaves
                // the list unchanged.
                clients.Remove(client);
                Logger.Info(clients.Count + " clients");
            }
        }

        private void CheckOtherClient(ClientAccessPoint newClient)
        {
            ClientAccessPoint clientToClose = null;
            try
            {
                lock (clientsLocker)
                {
                    foreach (var c in clients)
                    {
                        if (c.EndPoint == newClient.EndPoint && c != newClient)
                        {
                            Logger.Debug("Old connection for " + c.EndPoint + " must be closed !!!");
                            clientToClose = c;
                        }
                    }
                }
                // Stop is called outside the lock. Its disconnect callback then takes
                // clientsLocker to remove the old client.
                clientToClose?.Stop();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        private void Client_OnDisconnect(object sender, ClientAccessPoint client)
        {
            RemoveClient(client);
        }
    }
}
