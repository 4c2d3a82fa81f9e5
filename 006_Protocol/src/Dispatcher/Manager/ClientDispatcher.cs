using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Utils;
using PeldeLin.Protocol.Dispatcher.Payloads;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PeldeLin.Protocol.Dispatcher.Manager
{
    /// <summary>
    /// Client SW2P connecté au dispatcher (appareil ou serveur)
    /// </summary>
    class ClientDispatcher
    {
        #region Events
        public event EventHandler<ClientDispatcher> OnConnect;
        public event EventHandler<ClientDispatcher> OnDisconnect;
        public event EventHandler<Message> OnAckSubscribe;
        public event EventHandler<Message> OnPublish;
        public event EventHandler<Message> OnInformationRequest;
        #endregion Events

        #region Properties
        public EnumClientType ClientType { get; private set; }
        public ClientIdData ClientIdData { get; private set; }
        public IPAddress IpAddress { get; private set; }
        public DateTime CreationDate { get; private set; }
        public DateTime LastMessageDate { get; private set; }
        #endregion Properties

        #region Attributes
        private readonly Socket socket;
        private readonly NetworkStream stream;
        private readonly object sendLocker = new object();
        private readonly List<Subscription> subscriptions = new List<Subscription>();
        private bool isRunning;
        #endregion Attributes

        #region Constructor
        public ClientDispatcher(Socket socket)
        {
            this.socket = socket;
            stream = new NetworkStream(socket);
            IPAddress address = ((IPEndPoint)socket.RemoteEndPoint).Address;
            // Client IPv4 sur l'écoute IPv6 : on garde l'adresse IPv4 (Information02Resp en écrit 4 octets)
            IpAddress = address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;
            ClientType = EnumClientType.Undefined;
            CreationDate = DateTime.UtcNow;
            LastMessageDate = CreationDate;
        }
        #endregion Constructor

        #region Start / Stop
        public void Start()
        {
            isRunning = true;
            new Thread(Receive) { Name = "ClientDispatcher", IsBackground = true }.Start();
        }

        public void Stop()
        {
            isRunning = false;
            try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            socket.Close();
        }
        #endregion Start / Stop

        #region Public methods
        public void Send(Message message)
        {
            try
            {
                lock (sendLocker)
                    SW2PStream.Write(stream, message);
            }
            catch (Exception ex)
            {
                Logger.Error("Envoi vers " + IpAddress + " impossible : " + ex.Message);
                Stop();
            }
        }

        public bool IsSubscriptionMatch(Message message)
        {
            lock (subscriptions)
                return subscriptions.Any(s => s.IsMatch(message));
        }
        #endregion Public methods

        #region Receive
        private void Receive()
        {
            try
            {
                Message message;
                while (isRunning && (message = SW2PStream.Read(stream)) != null)
                {
                    LastMessageDate = DateTime.UtcNow;
                    Process(message);
                }
            }
            catch (Exception ex)
            {
                if (isRunning)
                    Logger.Exception(ex);
            }
            Stop();
            OnDisconnect?.Invoke(this, this);
        }

        private void Process(Message message)
        {
            ClientIdData clientIdTo = new ClientIdData(false, message.Header.ClientIdData.IsAscii, message.Header.ClientIdData.Id);
            switch (message.Header.EnumType)
            {
                case EnumType.Connection:
                    if (message.Header.SubType == (byte)EnumSubTypeConnection.NewConnection)
                    {
                        Connection connection = new Connection(message.Payload.GetBytes());
                        ClientType = connection.ClientType;
                        ClientIdData = message.Header.ClientIdData;
                        if (connection.IsAutoSuscription)
                            lock (subscriptions)
                                subscriptions.Add(Subscription.AutoSuscription(clientIdTo));
                        OnConnect?.Invoke(this, this);
                        Send(Message.ConnectionAck(clientIdTo));
                    }
                    else if (message.Header.SubType == (byte)EnumSubTypeConnection.Ping)
                        Send(Message.Ping(clientIdTo));
                    break;

                case EnumType.Subscription:
                    if (message.Header.SubType == (byte)EnumSubTypeSubscription.NewSubscription)
                    {
                        Subscriptions newSubscriptions = new Subscriptions();
                        newSubscriptions.Read(message.Payload.GetBytes());
                        lock (subscriptions)
                            subscriptions.AddRange(newSubscriptions.SubscriptionsList);
                        Send(Message.SubscriptionAck(message));
                        OnAckSubscribe?.Invoke(this, message);
                    }
                    break;

                case EnumType.InformationRequest:
                    OnInformationRequest?.Invoke(this, message);
                    break;

                default:
                    OnPublish?.Invoke(this, message);
                    break;
            }
        }
        #endregion Receive
    }
}
