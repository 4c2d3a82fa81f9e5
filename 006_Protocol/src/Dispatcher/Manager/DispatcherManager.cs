/*
 * Keeps the set of connected clients, split into server-side clients (`ServerTask`, `WebServer`,
 * `RemoteWatcher`) and device clients, all guarded by one lock. Each added client's events are
 * wired here. A connect registers the client after evicting any older client with the same id
 * string, and a disconnect removes it. A publish is queued on the `DispatchingManager`, an
 * acknowledged subscription triggers delivery of retained messages, and an information request is
 * answered directly. The dispatching thread calls back into `FindMatchingClient` to choose the
 * single recipient of each message, and into `RetainMessage` when no recipient exists.
 */
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults;
using PeldeLin.Common.Utils;
using PeldeLin.Protocol.Dispatcher.Config;
using PeldeLin.Protocol.Dispatcher.Payloads;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeLin.Protocol.Dispatcher.Manager
{
    class DispatcherManager
    {
        #region Attributes
        /// <summary>
        /// Guards both client lists. Every search or change of either list in this class takes it.
        /// </summary>
        private readonly object clientsLocker = new object();
        private readonly List<ClientDispatcher> serverClients;
        private readonly List<ClientDispatcher> deviceClients;
        private readonly DispatchingManager dispatchingManager;
        private readonly RetentionManager retentionManager;
        #endregion Attributes

        #region Properties
        /// <summary>
        /// These return the live lists themselves rather than snapshots.
        /// </summary>
        public IList<ClientDispatcher> DeviceClients { get { return deviceClients; } }
        public IList<ClientDispatcher> ServerClients { get { return serverClients; } }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The `Config` object is created here and handed only to the `RetentionManager`, so the
        /// config file is read once per manager.
        /// </summary>
        public DispatcherManager(string configFilePath)
        {
            serverClients = new List<ClientDispatcher>();
            deviceClients = new List<ClientDispatcher>();
            dispatchingManager = new DispatchingManager(this);
            Config.Config config = new Config.Config(configFilePath);
            retentionManager = new RetentionManager(config);
        }
        #endregion Constructor

        #region Start / Stop
        /// <summary>
        /// Only starts the dispatching thread. Clients become active individually through
        /// `AddClient`.
        /// </summary>
        internal void Start()
        {
            dispatchingManager.Start();
        }

        /// <summary>
        /// Dispatching is stopped before clients, so the worker loop ends within about a second
        /// rather than continuing to send to clients that are being stopped.
        /// </summary>
        internal void Stop()
        {
            dispatchingManager.Stop();
            StopClients();
        }

        /// <summary>
        /// Clients are copied and both lists emptied under the lock, then stopped after the lock is
        /// released. `Stop` therefore runs without holding `clientsLocker`, and a later
        /// `RemoveClient` for them finds nothing to remove.
        /// </summary>
        private void StopClients()
        {
            // On recupere une copie des clients lies au serveur
            List<ClientDispatcher> clients;
            lock (clientsLocker)
            {
                clients = new List<ClientDispatcher>(deviceClients);
                clients.AddRange(new List<ClientDispatcher>(serverClients));
                deviceClients.Clear();
                serverClients.Clear();
            }

            // On les stop
            foreach (ClientDispatcher clientDispatcher in clients)
                clientDispatcher.Stop();
        }
        #endregion Start / Stop
        
        #region Public methods
        /// <summary>
        /// Handlers are attached before `Start` so events raised once the client runs reach this
        /// manager. The client is not put in either list here; that happens in `Client_OnConnect`.
        /// </summary>
        public void AddClient(ClientDispatcher client)
        {
            client.OnConnect += Client_OnConnect;
            client.OnDisconnect += Client_OnDisconnect;
            client.OnAckSubscribe += Client_OnAckSubscribe;
            client.OnPublish += Client_OnPublish;
            client.OnInformationRequest += Client_OnInformationRequest;

            client.Start();
        }

        /// <summary>
        /// Replies only to a sender that is a `ClientDispatcher`. The reply reuses the request's
        /// subtype and client id bytes and ascii flag.
        /// </summary>
        private void Client_OnInformationRequest(object sender, Message message)
        {
            ClientDispatcher client=(sender as ClientDispatcher);

            if (client != null)
            {
                //Message de retour
                Message responseMessage = null;

                ClientIdData responseHeaderClientIdData = new ClientIdData(false, message.Header.ClientIdData.IsAscii, message.Header.ClientIdData.Id);

                EnumSubTypeInformationRequest subType = (EnumSubTypeInformationRequest)message.Header.SubType;


                // Subtypes other than the two handled leave `responseMessage` null, so nothing is
                // sent back.
                switch (subType)
                {

                    case EnumSubTypeInformationRequest.ClientsByType:
                        {
                            // Counts clients of both lists per `ClientType` in one locked pass, so
                            // the counts form a consistent snapshot.
                            Dictionary<EnumClientType, short> nbClientsByType = new Dictionary<EnumClientType, short>();
                            lock (clientsLocker)
                            {
                                foreach (ClientDispatcher c in serverClients)
                                {
                                    if (nbClientsByType.ContainsKey(c.ClientType))
                                    {
                                        int tmpNb= nbClientsByType[c.ClientType] + 1;
                                        // Counts saturate at `Int16.MaxValue` to fit the `short`
                                        // wire field. For example, 32767 + 1 = 32768 is clamped
                                        // back to 32767.
                                        if(tmpNb > Int16.MaxValue)
                                            tmpNb= Int16.MaxValue;

                                        nbClientsByType[c.ClientType] = (short)tmpNb;

                                    }
                                    else
                                        nbClientsByType.Add(c.ClientType, 1);
                                }

                                foreach (ClientDispatcher c in deviceClients)
                                {
                                    if (nbClientsByType.ContainsKey(c.ClientType))
                                    {
                                        int tmpNb = nbClientsByType[c.ClientType] + 1;
                                        if (tmpNb > Int16.MaxValue)
                                            tmpNb = Int16.MaxValue;

                                        nbClientsByType[c.ClientType] = (short)tmpNb;
                                    }
                                    else
                                        nbClientsByType.Add(c.ClientType, 1);
                                }
                            }

                            responseMessage = Message.ForDefaultVersion(EnumType.InformationResponse, (byte)subType, responseHeaderClientIdData, new Information01Resp(nbClientsByType));
                        }
                        break;

                    case EnumSubTypeInformationRequest.OneClientInfo:
                        {
                            // The whole request payload is taken as the client id bytes, compared
                            // byte by byte with each client's id.
                            Information02 info02 = new Information02(message.Payload.GetBytes());
                            ClientDispatcher clientFound = null;

                            lock (clientsLocker) //On verrouille la liste pendant la recherche

                                foreach (ClientDispatcher c in serverClients)
                                    if (c.ClientIdData.Id.SequenceEqual(info02.ClientId))
                                    {
                                        clientFound = c;
                                        break;
                                    }

                            // Device clients are searched only when no server client matched,
                            // under a second, separate acquisition of the lock.
                            if (clientFound == null)
                                lock (clientsLocker)
                                    foreach (ClientDispatcher c in deviceClients)
                                        if (c.ClientIdData.Id.SequenceEqual(info02.ClientId))
                                        {
                                            clientFound = c;
                                            break;
                                        }

                            // An unknown id is still answered, with an empty payload, so the
                            // requester can tell "not found" from no reply.
                            if (clientFound != null)
                                responseMessage = Message.ForDefaultVersion(EnumType.InformationResponse, (byte)subType, responseHeaderClientIdData,
                                    new Information02Resp(clientFound.IpAddress, clientFound.CreationDate, clientFound.LastMessageDate));

                            else
                                responseMessage = Message.ForDefaultVersion(EnumType.InformationResponse, (byte)subType, responseHeaderClientIdData,new byte[0]);
                        }
                        break;
                }

                //Envoi du message de retour
                if (responseMessage != null)
                    client.Send(responseMessage);
            }
        }

        /// <summary>
        /// The list is chosen by the client's current `ClientType`. `List.Remove` on a client not
        /// in that list does nothing. The logged count is taken after removal.
        /// </summary>
        public void RemoveClient(ClientDispatcher client)
        {
            lock (clientsLocker)
            {
                if (client.ClientType == EnumClientType.ServerTask || client.ClientType == EnumClientType.WebServer
                        || client.ClientType == EnumClientType.RemoteWatcher)
                {
                    serverClients.Remove(client);
                    Logger.Info(string.Format("{0} server task [removed {1} ({2})]", serverClients.Count, client.ClientIdData != null ? client.ClientIdData.IdString : "?", client.IpAddress));
                }
                else
                {
                    deviceClients.Remove(client);
                    Logger.Info(string.Format("{0} device clients [removed {1} ({2})]", deviceClients.Count, client.ClientIdData != null ? client.ClientIdData.IdString : "?", client.IpAddress));
                }
            }

        }

        public void DispatchMessage(Message message)
        {
            dispatchingManager.EnqueueMessage(message);
        }

        internal void RetainMessage(Message message)
        {
            retentionManager.AddMessage(message);
        }
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// Handles reconnection under the same id string. Device clients are searched first, and
        /// server clients only if no device matched, so at most one old client is evicted per
        /// connect. The new client is then added regardless.
        /// </summary>
        private void Client_OnConnect(object sender, ClientDispatcher newClient)
        {
            try
            {
                // On cherche d'abord si il n'y a pas un client avec le meme nom
                ClientDispatcher oldClient = null;
                lock (clientsLocker) // On lock le temps de la recherche dans la liste
                {
                    foreach (ClientDispatcher client in deviceClients)
                    {
                        // The `client != newClient` test keeps a client that connects twice from
                        // evicting itself.
                        if (client.ClientIdData != null && client.ClientIdData.IdString == newClient.ClientIdData.IdString
                            && client != newClient)
                        {
                            oldClient = client;
                            break;
                        }
                    }

                    if (oldClient != null)
                    {
                        deviceClients.Remove(oldClient);
                        Logger.Debug(string.Format("old device disconnected  [{0} ({1})]", newClient.ClientIdData.IdString, newClient.IpAddress));
                    }
                    else
                    {
                        foreach (ClientDispatcher client in serverClients)
                        {
                            if (client.ClientIdData != null && client.ClientIdData.IdString == newClient.ClientIdData.IdString
                                && client != newClient)
                            {
                                oldClient = client;
                                break;
                            }
                        }

                        if (oldClient != null)
                        {
                            serverClients.Remove(oldClient);
                            Logger.Debug(string.Format("old server task disconnected  [{0} ({1})]", newClient.ClientIdData.IdString, newClient.IpAddress));
                        }
                    }
                }

                // The old client is stopped outside the lock. Its `OnDisconnect` handler is
                // detached first, so stopping it does not route back into `RemoveClient`.
                if (oldClient != null)
                {
                    oldClient.OnDisconnect -= Client_OnDisconnect;
                    oldClient.Stop();
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }

            // The same three types that `RemoveClient` treats as server clients decide the list
            // here, which keeps add and remove on the same list.
            lock (clientsLocker)
            {
                if (newClient.ClientType == EnumClientType.ServerTask || newClient.ClientType == EnumClientType.WebServer
                        || newClient.ClientType == EnumClientType.RemoteWatcher)
                {
                    serverClients.Add(newClient);
                    Logger.Info(string.Format("{0} server task [{1} ({2}) added]", serverClients.Count, newClient.ClientIdData.IdString, newClient.IpAddress));
                }
                else
                {
                    deviceClients.Add(newClient);
                    Logger.Info(string.Format("{0} devices [{1} ({2}) added]", deviceClients.Count, newClient.ClientIdData.IdString, newClient.IpAddress));
                }
            }
        }

        private void Client_OnDisconnect(object sender, ClientDispatcher client)
        {
            RemoveClient(client);
        }

        /// <summary>
        /// Delivery runs on a background task, so the client's event returns at once.
        /// </summary>
        private void Client_OnAckSubscribe(object sender, Message message)
        {
            retentionManager.SendRetainedMessagesToClient((ClientDispatcher)sender);
        }

        /// <summary>
        /// Publishing only enqueues. Routing happens later on the dispatching thread.
        /// </summary>
        private void Client_OnPublish(object sender, Message message)
        {
            DispatchMessage(message);
        }

        /// <summary>
        /// Returns at most one recipient, the first client whose subscription matches, searched in
        /// an order that depends on the message. `SITE_FULL` messages go to server clients only.
        /// Device commands (subtype below `START_COMMAND_FOR_SERVEUR`) try device clients before
        /// server clients. Everything else tries server clients first. Null means nobody matched.
        /// </summary>
        internal ClientDispatcher FindMatchingClient(Message message)
        {
            lock (clientsLocker) //On verrouille la liste pendant la recherche
            {
                /// Cas particulier des messages d'alarme avec client Id specifique
                if (message.Header.EnumType == EnumType.Message 
                    && message.Header.SubType == (byte)EnumSubTypeMessages.SITE_FULL) 
                {
                    ClientDispatcher[] matchingServerClients;
                    matchingServerClients = serverClients
                                            .Where(c => c.IsSubscriptionMatch(message))
                                            .ToArray();
                    // Spreads `SITE_FULL` messages across matching server clients by customer id.
                    // With CustomerId 7 and 3 matches, index 7 % 3 = 1 is chosen. With no match,
                    // the result is null and device clients are not tried.
                    if(matchingServerClients.Length > 0)
                        return matchingServerClients[message.CustomerId % matchingServerClients.Length];
                }
                else
                    if (message.Header.EnumType == EnumType.Command
                        && message.Header.SubType < (byte)EnumSubTypeCommand.START_COMMAND_FOR_SERVEUR)
                {
                        /// Cas particulier des messages de commandes
                            foreach (ClientDispatcher c in deviceClients)
                                if (c.IsSubscriptionMatch(message))
                                    return c;

                            foreach (ClientDispatcher c in serverClients)
                                if (c.IsSubscriptionMatch(message))
                                    return c;
                }
                else
                {
                        // Correspondance des clients serveur
                        foreach (ClientDispatcher c in serverClients)
                            if (c.IsSubscriptionMatch(message))
                                return c;

                        // Correspondance des clients edge
                        foreach (ClientDispatcher c in deviceClients)
                            if (c.IsSubscriptionMatch(message))
                                return c;
                }
            }

            // Reached when no client matched in the chosen branch. The caller then decides between
            // a `ClientNotConnected` reply, retention, or dropping the message.
            return null;
        }
        #endregion Private methods
    }
}
