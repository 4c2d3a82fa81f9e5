/*
 * Wraps one accepted TCP connection and identifies it by the remote IP address alone. Start either
 * rejects 169.254. addresses or launches a thread that reads raw chunks and raises
 * OnMessageReceived, while Send writes from the caller's thread. Every closing path ends in
 * CloseConnection, which raises OnDisconnect: peer shutdown, a read or write failure, rejection or
 * Stop.
 */
using PeldeLin.Common.Utils;
using System;
using System.Net.Sockets;
using System.Threading;

namespace SyraNix.LabguardAccessPoint.TcpConnection
{
    class ClientAccessPoint
    {
        /// <summary>
        /// Matched as a string prefix of the textual address, so only 169.254.x.x IPv4 addresses
        /// are rejected.
        /// </summary>
        const string ForbiddenIp = "169.254.";
        private readonly TcpClient tcpClient;
        private readonly Thread threadReceive;
        private bool isRunning;
        public event EventHandler<byte[]> OnMessageReceived;
        public event EventHandler<ClientAccessPoint> OnDisconnect;
        public DateTime CreationDate { get; private set; }
        public DateTime LastMessageDate { get; private set; }
        public ClientAccessPoint(TcpClient tcpClient)
        {
            CreationDate = DateTime.UtcNow;
            this.tcpClient = tcpClient;
            // Holds the IP without the port, so several connections from one host share an
            // EndPoint.
            EndPoint = ((System.Net.IPEndPoint)tcpClient.Client.RemoteEndPoint).Address.ToString();
            threadReceive = new Thread(ReceiveThread);
        }

        public string EndPoint { get; private set; }

        internal bool Start()
        {
            if (EndPoint.StartsWith(ForbiddenIp))
            {
                Logger.Debug(EndPoint + " Forbiden => CloseConnection");
                // Blocks the caller for five seconds before closing. Start is called from the
                // accept loop, so this also delays the next accept.
                Thread.Sleep(5*1000);
                CloseConnection();
                return false;
            }
            threadReceive.Start();
            return true;
        }

        internal void Stop()
        {
            CloseConnection();
        }

        private void ReceiveThread()
        {
            isRunning = true;
            NetworkStream stream = tcpClient.GetStream();
            try
            {
                int bytesRead;

                do
                {
                    byte[] bytes = new byte[1024];
                    // Each Read returns whatever bytes have arrived, up to 1024. One sender
                    // message may therefore be split or merged across events, because no framing
                    // is applied.
                    bytesRead = stream.Read(bytes, 0, bytes.Length);
                    if (bytesRead > 0)
                    {
                        // For example, reading 300 bytes gives a 300-byte payload, not the whole
                        // 1024-byte buffer.
                        byte[] data = new byte[bytesRead];
                        Array.Copy(bytes, data, bytesRead);

                        OnMessageReceived?.Invoke(this, data);
                    }
                } while (bytesRead != 0 && isRunning);

                Logger.Info(EndPoint + " ClientLeft");
            }
            catch (Exception)
            {
                Logger.Info(EndPoint + " ClientLost");
            }
            finally
            {
                CloseConnection();
            }
        }

        internal void Send(byte[] data)
        {
            try
            {
                tcpClient.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                Logger.Debug(EndPoint + "Message not send => CloseConnection");
                CloseConnection();
            }
        }

        private void CloseConnection()
        {
            Logger.Debug(EndPoint + " CloseConnection");
            isRunning = false;
            try
            {
                tcpClient.Close();
            }
            catch (Exception) { }

            this.OnDisconnect?.Invoke(this, this);
        }
    }
}
