using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands;
using PeldeLin.Protocol;
using PeldeLin.Protocol.Dispatcher;
using PeldeLin.Protocol.Dispatcher.Payloads;
using Xunit;

namespace Labguard.Tests.Protocol
{
    /// <summary>
    /// Le dispatcher SW2P réel, sur 127.0.0.1, avec des clients SW2PClientAsync réels
    /// </summary>
    public class DispatcherTests : IDisposable
    {
        private readonly Dispatcher dispatcher;
        private readonly int port;
        private readonly List<Peer> peers = new List<Peer>();

        public DispatcherTests() : this(null) { }

        private DispatcherTests(string configFilePath)
        {
            port = AccessPoint.AccessPointFixture.FreePort();
            dispatcher = new Dispatcher(IPAddress.IPv6Any, port, configFilePath);
            dispatcher.Start();
            // L'écoute démarre sur un thread : on attend qu'elle accepte (borné)
            for (int i = 0; i < 50; i++)
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
        }

        public void Dispose()
        {
            foreach (Peer peer in peers)
                peer.Client.Stop();
            dispatcher.Stop();
        }

        /// <summary> Client connecté (ack de connexion reçu) </summary>
        private Peer Connect(byte[] id, bool isAscii, EnumClientType type, params EnumType[] subscribedTypes)
        {
            var peer = new Peer(new SW2PClientAsync("127.0.0.1", port, id, isAscii, type, type == EnumClientType.Labguard));
            peers.Add(peer);
            peer.Client.Start();
            Assert.NotNull(peer.Next(m => m.Header.EnumType == EnumType.Connection && m.Header.SubType == (byte)EnumSubTypeConnection.Ack));
            if (subscribedTypes.Length > 0)
            {
                var subscriptions = new List<Subscription>();
                foreach (EnumType t in subscribedTypes)
                    subscriptions.Add(new Subscription(t, EnumVersion.Default, Subscription.ALL, Subscription.ClientFrom_ALL));
                peer.Client.Send(Message.Subscription(null, new Subscriptions(subscriptions)));
                Assert.NotNull(peer.Next(m => m.Header.EnumType == EnumType.Subscription));
            }
            return peer;
        }

        private static readonly byte[] DeviceId = BitConverter.GetBytes(42);
        private Peer Device() { return Connect(DeviceId, false, EnumClientType.Labguard); }
        private Peer Server(params EnumType[] types) { return Connect(Encoding.ASCII.GetBytes("SRV"), true, EnumClientType.ServerTask, types); }

        private static Message Measure(byte value)
        {
            return Message.ForDefaultVersion(EnumType.Measure, (byte)EnumSubTypeMeasure.FromLabguard, null, new byte[] { value });
        }

        private static Message Ask(Peer server, EnumSubTypeInformationRequest subType, byte[] payload)
        {
            server.Client.Send(Message.ForDefaultVersion(EnumType.InformationRequest, (byte)subType, null, payload));
            return server.Next(m => m.Header.EnumType == EnumType.InformationResponse);
        }

        [Fact]
        public void Connection_IsAcked_PingAnswered_OlderConnectionWithSameIdDropped()
        {
            Peer device = Device();
            device.Client.Send(Message.Ping(null));
            Assert.NotNull(device.Next(m => m.Header.EnumType == EnumType.Connection && m.Header.SubType == (byte)EnumSubTypeConnection.Ping));

            Device();
            var counts = new Information01Resp(Ask(Server(), EnumSubTypeInformationRequest.ClientsByType, new byte[0]).Payload.GetBytes());

            Assert.Equal(1, counts.NbClientsByType[EnumClientType.Labguard]);
            Assert.Equal(1, counts.NbClientsByType[EnumClientType.ServerTask]);
        }

        [Fact]
        public void Connection_WithAnotherProtocolName_IsClosed()
        {
            using (var tcp = new TcpClient("127.0.0.1", port))
            {
                byte[] bytes = Message.ForDefaultVersion(EnumType.Connection, (byte)EnumSubTypeConnection.NewConnection, new ClientIdData(true, true, Encoding.ASCII.GetBytes("X")), Encoding.ASCII.GetBytes("SW3P\x05\x01")).GetBytes();
                tcp.GetStream().Write(bytes, 0, bytes.Length);
                tcp.ReceiveTimeout = 5000;

                Assert.Equal(0, tcp.GetStream().Read(new byte[16], 0, 16));
            }
        }

        [Fact]
        public void RetainedMessages_AreReplayedToTheSubscriber_WithinTheQueueSizeOfTheConfig()
        {
            string configFilePath = Path.GetTempFileName();
            File.WriteAllText(configFilePath, "<Config><RetentionInfos><RetentionInfo Type=\"5\" QueueSize=\"2\" RetentionMinutes=\"60\" /></RetentionInfos></Config>");
            using (var test = new DispatcherTests(configFilePath))
            {
                Peer device = test.Device();
                foreach (byte value in new byte[] { 1, 2, 3 })
                    device.Client.Send(Measure(value));
                device.Client.Send(Message.Ping(null));
                device.Next(m => m.Header.SubType == (byte)EnumSubTypeConnection.Ping);
                System.Threading.Thread.Sleep(300);

                Peer server = test.Server(EnumType.Measure);

                Assert.Equal(new byte[] { 2 }, server.Next(m => m.Header.EnumType == EnumType.Measure).Payload.GetBytes());
                Assert.Equal(new byte[] { 3 }, server.Next(m => m.Header.EnumType == EnumType.Measure).Payload.GetBytes());
                Assert.Null(server.Next(m => m.Header.EnumType == EnumType.Measure, 500));
            }
            File.Delete(configFilePath);
        }

        [Fact]
        public void Command_ReachesTheNamedDevice_OrBringsBackClientNotConnected()
        {
            Peer device = Device();
            Peer server = Server(EnumType.CommandResult);

            server.Client.Send(Message.CommandToDevice((byte)EnumSubTypeCommand.LabguardGetVersion, new ClientIdData(false, false, DeviceId), new GenericCommand(7, new byte[] { 9 })));
            Message command = device.Next(m => m.Header.EnumType == EnumType.Command);
            Assert.Equal(new GenericCommand(7, new byte[] { 9 }).GetBytes(), command.Payload.GetBytes());

            server.Client.Send(Message.CommandToDevice((byte)EnumSubTypeCommand.LabguardGetVersion, new ClientIdData(false, false, BitConverter.GetBytes(99)), new GenericCommand(8, new byte[] { 9 })));
            Message result = server.Next(m => m.Header.EnumType == EnumType.CommandResult);
            Assert.Equal((byte)EnumSubTypeCommandResult.ClientNotConnected, result.Header.SubType);
            Assert.Equal(99, BitConverter.ToInt32(result.Header.ClientIdData.Id, 0));
            Assert.Equal(8, new ClientNotConnected(result.Payload.GetBytes()).CommandIdShort.Value);
        }

        [Fact]
        public void DeviceMessage_ReachesTheSubscribedServer()
        {
            Peer server = Server(EnumType.Measure);
            Device().Client.Send(Measure(5));

            Message measure = server.Next(m => m.Header.EnumType == EnumType.Measure);
            Assert.Equal(new byte[] { 5 }, measure.Payload.GetBytes());
            Assert.Equal(DeviceId, measure.Header.ClientIdData.Id);
        }

        [Fact]
        public void InformationRequest_GivesOneClientAddressAndDates()
        {
            DateTime before = DateTime.UtcNow.AddSeconds(-2);
            Device();

            var info = new Information02Resp(Ask(Server(), EnumSubTypeInformationRequest.OneClientInfo, DeviceId).Payload.GetBytes());

            Assert.Equal(IPAddress.Loopback, info.IpAddress);
            Assert.InRange(info.CreationDate, before, DateTime.UtcNow.AddSeconds(1));
            Assert.InRange(info.LastMessageDate, info.CreationDate, DateTime.UtcNow.AddSeconds(1));
        }

        /// <summary> Un client SW2P et les messages qu'il a reçus </summary>
        private class Peer
        {
            public readonly SW2PClientAsync Client;
            private readonly BlockingCollection<Message> received = new BlockingCollection<Message>();

            public Peer(SW2PClientAsync client)
            {
                Client = client;
                Client.OnMessageReceived += (sender, message) => received.Add(message);
            }

            public Message Next(Func<Message, bool> match, int timeoutMs = 5000)
            {
                DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                Message message;
                while (received.TryTake(out message, Math.Max(0, (int)(end - DateTime.UtcNow).TotalMilliseconds)))
                    if (match(message))
                        return message;
                return null;
            }
        }
    }
}
