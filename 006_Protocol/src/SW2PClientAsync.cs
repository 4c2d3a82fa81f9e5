using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Utils;
using PeldeLin.Protocol.Dispatcher.Payloads;
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace PeldeLin.Protocol
{
    /// <summary>
    /// Client SW2P d'un dispatcher : connexion, ping, reconnexion, réception de tous les messages
    /// </summary>
    public class SW2PClientAsync
    {
        #region Events
        public event EventHandler<Message> OnMessageReceived;
        #endregion Events

        #region Attributes
        private const int PING_PERIOD_MS = 30000;
        private const int RECONNECT_DELAY_MS = 5000;
        private readonly string address;
        private readonly int port;
        private readonly ClientIdData clientIdDataFromMe;
        private readonly Connection connection;
        private readonly SW2PQueue<Message> messagesToSend = new SW2PQueue<Message>();
        private readonly AutoResetEvent sendWaitHandle = new AutoResetEvent(false);
        private TcpClient tcpClient;
        private Task task;
        private bool isRunning;
        #endregion Attributes

        #region Constructor
        public SW2PClientAsync(string address, int port, byte[] id, bool isAscii, EnumClientType clientType, bool isAutoSuscription)
        {
            this.address = address;
            this.port = port;
            clientIdDataFromMe = new ClientIdData(true, isAscii, id);
            connection = new Connection(clientType, isAutoSuscription);
        }
        #endregion Constructor

        #region Start / Stop
        public void Start()
        {
            isRunning = true;
            task = Task.Factory.StartNew(Run, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            isRunning = false;
            tcpClient?.Close();
            sendWaitHandle.Set();
            task?.Wait(RECONNECT_DELAY_MS);
        }
        #endregion Start / Stop

        #region Send
        /// <summary>
        /// Met le message en file d'envoi (avec l'id du client s'il n'en a pas)
        /// </summary>
        public void Send(Message message)
        {
            if (message.Header.ClientIdData == null)
                message.Header.ClientIdData = clientIdDataFromMe;
            messagesToSend.Enqueue(message);
            sendWaitHandle.Set();
        }
        #endregion Send

        #region Connection
        private void Run()
        {
            while (isRunning)
            {
                try
                {
                    using (tcpClient = new TcpClient())
                    {
                        tcpClient.Connect(address, port);
                        NetworkStream stream = tcpClient.GetStream();
                        SW2PStream.Write(stream, Message.Connection(clientIdDataFromMe, connection));
                        Task receiving = Task.Factory.StartNew(() => Receive(stream), TaskCreationOptions.LongRunning);

                        DateTime lastPing = DateTime.UtcNow;
                        while (isRunning && !receiving.IsCompleted)
                        {
                            foreach (Message message in messagesToSend.DequeueAll())
                                SW2PStream.Write(stream, message);
                            if ((DateTime.UtcNow - lastPing).TotalMilliseconds > PING_PERIOD_MS)
                            {
                                SW2PStream.Write(stream, Message.Ping(clientIdDataFromMe));
                                lastPing = DateTime.UtcNow;
                            }
                            sendWaitHandle.WaitOne(1000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (isRunning)
                        Logger.Error("SW2P " + address + ":" + port + " : " + ex.Message);
                }
                if (isRunning)
                    sendWaitHandle.WaitOne(RECONNECT_DELAY_MS);
            }
        }

        private void Receive(NetworkStream stream)
        {
            try
            {
                Message message;
                while (isRunning && (message = SW2PStream.Read(stream)) != null)
                    OnMessageReceived?.Invoke(this, message);
            }
            catch (Exception ex)
            {
                if (isRunning)
                    Logger.Error("SW2P réception : " + ex.Message);
            }
        }
        #endregion Connection
    }
}
