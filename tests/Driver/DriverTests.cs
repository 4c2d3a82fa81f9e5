using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver;
using Labguard3Driver.Lg3Communication;
using Labguard3Driver.Lg3Communication.Protocol;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using Xunit;

namespace Labguard.Tests.Driver
{
    // Le pilote tel que DriverBuilder le construit, face à un appareil simulé par ce test
    public class DriverTests : IDisposable
    {
        const string EndPoint = "127.0.0.1:5001";
        readonly Link link = new Link();
        readonly IDriver driver;
        byte index;

        public DriverTests()
        {
            driver = DriverBuilder.GetInstance(link, link, link);
            driver.Run();
        }

        public void Dispose() => driver.Stop();

        [Fact]
        public void Receiver_IsAskedItsVersion_ThenEventsOfItsTransmittersAreHandedOnAndAcked()
        {
            const uint receiver = 0x7CC0C1, transmitter = 0x1234;
            Discover(receiver, ProductCode.RECEIVER);

            var status = new EventStatus();
            status.ProbeStatus.Add(new ProbeEventStatus { SerialNumber = 555, Channel = 2, LastMeasurement = new Measurement { Value = new Lg3Float(4.5f) } });
            // une réponse dans la même trame : remise comme réponse, pas comme évènement
            var trigger = new TriggerEvent { CommandId = 9, SerialNumber = transmitter, StatusCommand = StatusCommand.STATUS_SUCCESS };
            Receive(Communication.BuildEventFrame(new List<ICommand> { status, trigger }, transmitter, ref index));

            var ack = Decode(Next(link.Sent), false);
            Assert.Equal(FrameType.AckEvent, ack.Type);
            Assert.Equal(transmitter, ack.Serial);
            Assert.IsType<EventStatus>(Assert.Single(ack.Commands));
            Assert.Equal(555u, Assert.IsType<EventStatus>(Assert.Single(Next(link.Events))).ProbeStatus[0].SerialNumber);
            Assert.IsType<TriggerEvent>(Assert.Single(Next(link.Answers)));
            Assert.Contains(link.Notifications, n => n.ReceiverSerialNumber == receiver && n.Transmitters.Any(t => t.SerialNumber == transmitter));
        }

        [Fact]
        public void EventSplitOverFrames_IsJoined_AndFrameWithBadCrcIsDropped()
        {
            Discover(100, ProductCode.TRANSMITTER_ETHERNET);
            var bad = Communication.BuildEventFrame(new List<ICommand> { new EventStatus() }, 100, ref index)[0];
            bad[bad.Length - 2] ^= 0x01;
            link.Raise(bad);

            var certificate = new EventCertificate { ProbeSerialNumber = 321 };
            certificate.Certificate.LaboName = "Labo 1";
            var certificate2 = new EventCertificate2();
            certificate2.Calibration.Number = "C-7";
            var frames = Communication.BuildEventFrame(new List<ICommand> { certificate, certificate2 }, 100, ref index);
            Assert.Equal(3, frames.Count);
            frames.ForEach(link.Raise);

            var events = Next(link.Events);
            var received = Assert.IsType<EventCertificate>(events[0]);
            Assert.Equal("Labo 1", received.Certificate.LaboName);
            Assert.Equal(321u, received.ProbeSerialNumber);
            Assert.Equal("C-7", Assert.IsType<EventCertificate2>(events[1]).Calibration.Number);
            Assert.Contains(link.Errors, e => e.Contains("CRC"));
            Assert.Equal(2, Decode(Next(link.Sent), false).Commands.Count);
        }

        [Fact]
        public void Request_LeavesAsTheBytesOfItsCommand_AndItsAnswerComesBack()
        {
            Discover(200, ProductCode.TRANSMITTER_ETHERNET);
            var request = new SetProbeConfiguration { CommandId = 77, InputChannel = 3, SerialNumber = 200 };
            request.InputConfiguration.Name = "Frigo 3";
            request.InputConfiguration.Program2.HighThreshold = new Lg3Float(8.5f);
            driver.SendRequest(request);
            driver.SendRequest(new TriggerEvent { CommandId = 78, SerialNumber = 200, SerialNumberOfProduct = 200 });

            var sent = Decode(Next(link.Sent), true);
            var read = Assert.IsType<SetProbeConfiguration>(Assert.Single(sent.Commands));
            Assert.Equal(new object[] { 77u, (byte)3, "Frigo 3", 8.5f }, new object[] { read.CommandId, read.InputChannel, read.InputConfiguration.Name, read.InputConfiguration.Program2.HighThreshold.ToFloat() });
            var trigger = Assert.IsType<TriggerEvent>(Assert.Single(Decode(Next(link.Sent), true).Commands));

            read.StatusCommand = trigger.StatusCommand = StatusCommand.STATUS_SUCCESS;
            Receive(Communication.BuildAnswerFrame(new List<ICommand> { read, trigger }, 200, ref index));
            var answers = Next(link.Answers);
            Assert.Equal(new uint[] { 77, 78 }, answers.Cast<ICommandId>().Select(a => a.CommandId));
            Assert.All(answers.Cast<CommandCommon>(), a => Assert.Equal(StatusCommand.STATUS_SUCCESS, a.StatusCommand));

            // Test3 et Test4 : l'argument d'entrée part seul, la sortie revient avec ses données
            var data = Enumerable.Repeat((byte)5, 500).ToArray();
            foreach (ICommand test in new ICommand[] { new Test3 { SerialNumber = 200, OutputData = data }, new Test4 { SerialNumber = 200, OutputData = data } })
            {
                driver.SendRequest(test);
                Assert.Equal(test.Type, Assert.Single(Decode(Next(link.Sent), true).Commands).Type);
                Receive(Communication.BuildAnswerFrame(new List<ICommand> { test }, 200, ref index));
                var answer = Assert.Single(Next(link.Answers));
                Assert.Equal(data, (answer as Test3)?.OutputData ?? ((Test4)answer).OutputData);
            }
        }

        // Un appareil inconnu reçoit GetVersion (numéro de série 0) et y répond
        void Discover(uint serial, ProductCode product)
        {
            link.RaiseNewEndPoint();
            var request = Decode(Next(link.Sent), true);
            Assert.Equal(0u, request.Serial);
            var version = Assert.IsType<GetVersion>(Assert.Single(request.Commands));
            version.Infos.ProductCode = product;
            version.StatusCommand = StatusCommand.STATUS_SUCCESS;
            Receive(Communication.BuildAnswerFrame(new List<ICommand> { version }, serial, ref index));
        }

        void Receive(List<byte[]> frames) => frames.ForEach(link.Raise);

        static T Next<T>(BlockingCollection<T> queue)
        {
            Assert.True(queue.TryTake(out T item, 5000), "rien reçu");
            return item;
        }

        // Côté appareil : trames désencapsulées, CRC vérifié, commandes relues
        static (FrameType Type, uint Serial, List<ICommand> Commands) Decode(byte[] bytes, bool input)
        {
            var frames = new List<List<byte>>();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 0xC0) frames.Add(new List<byte>());
                else if (bytes[i] == 0x7C) frames.Last().Add((byte)(bytes[++i] ^ 0x20));
                else if (bytes[i] != 0xC1) frames.Last().Add(bytes[i]);
            }
            Assert.All(frames, f => Assert.True(ProtocolTools.CheckCrc(f.ToArray())));
            var data = frames.SelectMany(f => f.Skip(6).Take(f.Count - 8)).ToArray();
            Assert.Equal(FrameStatus.OK, ProtocolTools.Analyze(data, (ushort)data.Length, input, false, out FrameContent content));
            var commands = Enumerable.Range(0, content.CommandHeader.CmdNumber).Select(i =>
            {
                var command = CommandFactory.BuildOutput(content.Commands[i]);
                if (input) command.GetInputFromBytes(content.Data[i]); else command.GetOutputFromBytes(content.Data[i]);
                return command;
            }).ToList();
            return ((FrameType)frames[0][0], BitConverter.ToUInt32(frames[0].ToArray(), 1), commands);
        }

        // Connexion, intégrateur et journal du pilote, en mémoire
        class Link : IConnection, ICommandsReceiver, ILogger
        {
            public readonly BlockingCollection<byte[]> Sent = new BlockingCollection<byte[]>();
            public readonly BlockingCollection<List<ICommand>> Events = new BlockingCollection<List<ICommand>>();
            public readonly BlockingCollection<List<ICommand>> Answers = new BlockingCollection<List<ICommand>>();
            public readonly ConcurrentBag<NetworkNotificationEntity> Notifications = new ConcurrentBag<NetworkNotificationEntity>();
            public readonly ConcurrentBag<string> Errors = new ConcurrentBag<string>();

            public event Action<string, byte[]> DataReceived;
            public event Action<string> NewEndPoint;

            public void RaiseNewEndPoint() => NewEndPoint?.Invoke(EndPoint);
            public void Raise(byte[] data) => DataReceived?.Invoke(EndPoint, data);
            public void Send(string endPoint, byte[] data) => Sent.Add(data);
            public void Run() { }
            public void Stop() { }

            public bool OnEventsReceived(List<ICommand> commands) { Events.Add(commands); return true; }
            public void OnAnswersReceived(List<ICommand> commands) => Answers.Add(commands);
            public void OnNetworkNotification(NetworkNotificationEntity networkNotificationEntity) => Notifications.Add(networkNotificationEntity);

            public void Debug(string message) { }
            public void Error(string message) => Errors.Add(message);
            public void Info(string message) { }
            public void WriteCommunicationLogs(string message) { }
        }
    }
}
