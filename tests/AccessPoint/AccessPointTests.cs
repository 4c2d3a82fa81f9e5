using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Labguard.Stubs;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using PeldeLin.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.Alarms;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard;
using PeldeLin.Common.Protocol.SW2P.Payloads.Measures;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using PeldeLin.Protocol.Dispatcher;
using SyraNix.LabguardAccessPoint;
using Xunit;

namespace Labguard.Tests.AccessPoint
{
    /// <summary>
    /// Le point d'accès tel que son OnStart le relie (TcpConnection, driver, SW2PClientAsync), le dispatcher réel,
    /// un récepteur Labguard 3 (stand-in) sur le port des appareils et la tâche serveur (stand-in) sur le dispatcher, sur 127.0.0.1
    /// </summary>
    public class AccessPointFixture : IDisposable
    {
        public const int AccessPointId = 7;
        public const uint Receiver = 100001, Transmitter = 200002, Probe = 300003;

        public readonly int DispatcherPort = FreePort();
        public readonly Dispatcher Dispatcher;
        public readonly LabguardAccessPointService Service = new LabguardAccessPointService();
        public readonly ServerTaskStub Server;
        public readonly Lg3ReceiverStub Device = new Lg3ReceiverStub(Receiver, ProductCode.RECEIVER);
        public readonly BlockingCollection<ICommand> Requests = new BlockingCollection<ICommand>();
        public readonly ICommand FirstRequest;
        public readonly LabguardEventVersion Version;

        public AccessPointFixture()
        {
            Dispatcher = new Dispatcher(IPAddress.IPv6Any, DispatcherPort);
            Dispatcher.Start();
            int devicesPort = FreePort();
            Service.StartAccessPoint("127.0.0.1", DispatcherPort, AccessPointId, devicesPort);
            Server = new ServerTaskStub("127.0.0.1", DispatcherPort);
            Device.OnRequest += Requests.Add;
            Connect(Device, devicesPort);
            // Découverte : GetVersion au nouvel appareil, puis la version d'un émetteur derrière lui
            Assert.True(Requests.TryTake(out FirstRequest, 10000));
            Version = Wait<LabguardEventVersion>(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventVersion,
                () => Device.SendEvent(Lg3ReceiverStub.BuildEvent("version", Transmitter, Probe, new float[0])));
        }

        public void Dispose()
        {
            Server.Stop();
            Device.Close();
            Service.StopAccessPoint();
            Dispatcher.Stop();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary> Connexion au port qui s'ouvre sur un thread (bornée) </summary>
        public static void Connect(Lg3ReceiverStub device, int port)
        {
            for (int i = 0; ; i++)
            {
                try { device.Connect("127.0.0.1", port); return; }
                catch (SocketException) when (i < 50) { System.Threading.Thread.Sleep(100); }
            }
        }

        /// <summary> Rejoue l'envoi (le client SW2P se connecte en tâche de fond) jusqu'au message attendu, décodé </summary>
        public T Wait<T>(EnumType type, byte subType, Action send, Func<T, bool> filter = null) where T : class
        {
            for (int i = 0; i < 5; i++)
            {
                send();
                Message message = Server.WaitFor(m => m.Header.EnumType == type && m.Header.SubType == subType
                    && (filter == null || filter((T)ServerTaskStub.Decode(m))), 3000);
                if (message != null) return (T)ServerTaskStub.Decode(message);
            }
            throw new TimeoutException(type + "/" + subType);
        }

        public T Request<T>() where T : class, ICommand
        {
            while (Requests.TryTake(out ICommand command, 10000))
                if (command is T request) return request;
            throw new TimeoutException(typeof(T).Name);
        }
    }

    public class AccessPointTests : IClassFixture<AccessPointFixture>
    {
        private readonly AccessPointFixture ap;
        private static short commandId = 100;

        public AccessPointTests(AccessPointFixture fixture)
        {
            ap = fixture;
        }

        #region Outils

        /// <summary> Envoie la commande et renvoie les résultats reçus pour son id, dans l'ordre, jusqu'au résultat attendu </summary>
        private List<Message> Command(EnumSubTypeCommand subType, Func<short, IBinObject> payload, EnumSubTypeCommandResult last)
        {
            short id = commandId++;
            List<Message> results = new List<Message>();
            ap.Server.SendCommand(subType, AccessPointFixture.AccessPointId, payload(id));
            Message message;
            while ((message = ap.Server.WaitFor(m => m.Header.EnumType == EnumType.CommandResult && CommandIdOf(m) == id)) != null)
            {
                results.Add(message);
                if (message.Header.SubType == (byte)last) break;
            }
            Assert.Equal((byte)last, results.Last().Header.SubType);
            return results;
        }

        private static short CommandIdOf(Message message)
        {
            return new GenericCommandResult(message.Payload.GetBytes()).CommandIdShort.Value;
        }

        /// <summary> Ack d'abord, puis l'état renvoyé par l'appareil </summary>
        private void AssertAckThenState(List<Message> results)
        {
            Assert.Equal((byte)EnumSubTypeCommandResult.Ack, results.First().Header.SubType);
            Assert.Equal((byte)EnumSubTypeCommandResult.Labguard_EndCommand, results.Last().Header.SubType);
            Assert.Equal((byte)StatusCommand.STATUS_SUCCESS, results.Last().Payload.GetBytes()[2]);
        }

        private T Event<T>(EnumType type, byte subType, ICommand lg3Event) where T : class
        {
            return ap.Wait<T>(type, subType, () => ap.Device.SendEvent(lg3Event));
        }

        #endregion


        #region Scénarios

        [Fact]
        public void StartsFromSettingsListensConnectsWithItsIdAndStops()
        {
            LabguardAccessPointService service = new LabguardAccessPointService();
            int devicesPort = AccessPointFixture.FreePort();
            service.StartAccessPoint("127.0.0.1", ap.DispatcherPort, 8, devicesPort);

            // Connecté au dispatcher avec son id : la commande pour le point d'accès 8 est acquittée par lui
            Message ack = null;
            for (int i = 0; i < 10 && ack == null; i++)
            {
                ap.Server.SendCommand(EnumSubTypeCommand.LabguardGetVersion, 8, new GetVersionReq(99, 1));
                ack = ap.Server.WaitFor(m => m.Header.SubType == (byte)EnumSubTypeCommandResult.Ack && CommandIdOf(m) == 99, 1000);
            }
            Assert.Equal(BitConverter.GetBytes(8), ack.Header.ClientIdData.Id);
            new TcpClient("127.0.0.1", devicesPort).Close();

            service.StopAccessPoint();
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", devicesPort));
        }

        [Fact]
        public void DiscoversTheReceiverAndSendsTheVersionOfItsTransmitter()
        {
            Assert.IsType<GetVersion>(ap.FirstRequest);
            Assert.Equal(0u, ap.FirstRequest.SerialNumber);
            Assert.Equal(AccessPointFixture.Receiver, ap.Version.ReceiverSerial.Value);
            Assert.Equal(AccessPointFixture.Transmitter, ap.Version.TransmitterSerial.Value);
            Assert.Equal(AccessPointFixture.Probe, ap.Version.ProbeInfosList.Items.Single().Serial.Value);
        }

        [Fact]
        public void ForwardsMeasuresAndTheAlarmWithItsMeasure()
        {
            Message alarmMessage = null;
            ap.Device.SendEvent(Lg3ReceiverStub.BuildEvent("alarm", AccessPointFixture.Transmitter, AccessPointFixture.Probe, new[] { 35.5f }));
            ap.Device.SendEvent(Lg3ReceiverStub.BuildEvent("measure", AccessPointFixture.Transmitter, AccessPointFixture.Probe, new[] { 30f, 35.5f }));
            // L'alarme part avant les mesures
            Message measureMessage = ap.Server.WaitFor(m =>
            {
                if (m.Header.EnumType == EnumType.Alarm) alarmMessage = m;
                return m.Header.EnumType == EnumType.Measure;
            });
            LabguardMeasure measure = new LabguardMeasure(measureMessage.Payload.GetBytes());

            Assert.Equal(new[] { 30f, 35.5f }, measure.Measures.Items.Select(m => m.Lbg3Float.FloatValue));
            Assert.Equal(AccessPointFixture.Receiver, measure.SerialReceiver.Value);
            LabguardAlarm alarm = new LabguardAlarm(alarmMessage.Payload.GetBytes());
            Assert.Equal(EventType.ALARM_HIGH, alarm.AlarmType.Value);
            Assert.Equal(35.5f, alarm.Measure.Lbg3Float.FloatValue);
            Assert.Equal(measure.Measures.Items.Last().TimeStamp.Value, alarm.Measure.TimeStamp.Value);
        }

        [Fact]
        public void ForwardsTheStateEventsOfTheDevices()
        {
            uint t = AccessPointFixture.Transmitter, p = AccessPointFixture.Probe;
            DateTime date = DateTime.UtcNow.Date;
            List<Lg3Event> events = new List<Lg3Event> { new Lg3Event { Date = date, EventType = EventType.ON_OFF, Detail = 1 } };
            var lg3Events = new Dictionary<EnumSubTypeMessages, ICommand>
            {
                [EnumSubTypeMessages.Labguard_EventStatus] = Lg3ReceiverStub.BuildEvent("status", t, p, new[] { 20f }),
                [EnumSubTypeMessages.Labguard_EventTransmitterConfig] = new EventTransmitterConfiguration { SerialNumber = t },
                [EnumSubTypeMessages.Labguard_EventTransmitterEvent] = new EventTransmitterEvents { SerialNumber = t, Events = events },
                [EnumSubTypeMessages.Labguard_EventProbeConfig] = new EventProbeConfiguration { SerialNumber = t, FactoryParameters = { SerialNumber = p } },
                [EnumSubTypeMessages.Labguard_EventProbeEvent] = new EventProbeEvents { SerialNumber = t, SerialNumberOfProbe = p, Events = events },
                [EnumSubTypeMessages.Labguard_EventCertificate] = new EventCertificate { SerialNumber = t, ProbeSerialNumber = p },
                [EnumSubTypeMessages.Labguard_EventCertificate2] = new EventCertificate2 { SerialNumber = t, ProbeSerialNumber = p },
            };
            foreach (var lg3Event in lg3Events)
            {
                object payload = Event<object>(EnumType.Message, (byte)lg3Event.Key, lg3Event.Value);
                Assert.Contains("TransmitterSerial=" + t, ServerTaskStub.Dump(payload));
            }
        }

        [Fact]
        public void WritesTheConfigurationsAckFirst()
        {
            uint r = AccessPointFixture.Receiver;
            AssertAckThenState(Command(EnumSubTypeCommand.LabguardSetTransmitterConfig, id => new SetTransmitterConfigReq(id, r, TransmitterMode.ACQUISITION,
                0, 0, 1, 3, 9, TransmitterMode.ACQUISITION, "T1", false, true, false, false, 2, 2, false, 0, 600, false, 5), EnumSubTypeCommandResult.Labguard_EndCommand));
            SetTransmitterConfig transmitterConfig = ap.Request<SetTransmitterConfig>();
            Assert.Equal(9, transmitterConfig.InputConfiguration.AutoPairingTimeout);
            Assert.False(transmitterConfig.InputConfiguration.PowerSwitchEnable);

            AssertAckThenState(Command(EnumSubTypeCommand.LabguardSetReceiverConfig, id => new SetReceiverConfigReq(id, r, 0, 0, 0, ReceiverMode.NORMAL, "R1", 4),
                EnumSubTypeCommandResult.Labguard_EndCommand));
            Assert.Equal("R1", ap.Request<SetReceiverConfig>().InputConfiguration.Name);

            AssertAckThenState(Command(EnumSubTypeCommand.LabguardSetProbeConfig, id => new SetProbeConfigReq(id, r.ToString(), 1, new BinLabguardProbeConfig()),
                EnumSubTypeCommandResult.Labguard_EndCommand));
            Assert.Equal(1, ap.Request<SetProbeConfiguration>().InputChannel);
        }

        [Fact]
        public void HandlesTheCertificateCommands()
        {
            uint r = AccessPointFixture.Receiver;
            DateTime date = DateTime.UtcNow.Date;
            AssertAckThenState(Command(EnumSubTypeCommand.LabguardSetCalibrationCertificate, id => new SetCalibrationCertificateReq(id, r, 1, date, 0.1m, 0.2m, "C-1"),
                EnumSubTypeCommandResult.Labguard_EndCommand));
            Assert.Equal("C-1", ap.Request<SetCalibrationCertificate>().InputCertificate.Number);
            AssertAckThenState(Command(EnumSubTypeCommand.LabguardSetAjustageCertificate, id => new SetAdjustageCertificateReq(id, r, 1, date, 0.1m, 0.2m, 0m, 1m, 0.5m, "A-1", true),
                EnumSubTypeCommandResult.Labguard_EndCommand));
            Assert.Equal("A-1", ap.Request<SetAdjustageCertificate>().InputCertificate.Number);
            // Émetteur radio : la requête part à son prochain événement ; la réponse porte la sonde de la voie
            ap.Server.SendCommand(EnumSubTypeCommand.LabguardGetCertificate2, AccessPointFixture.AccessPointId, new GetCertificate2Req(commandId++, AccessPointFixture.Transmitter, 1));
            GetCertificate2Resp certificate2 = ap.Wait<GetCertificate2Resp>(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetCertificate2,
                () => ap.Device.SendEvent(Lg3ReceiverStub.BuildEvent("status", AccessPointFixture.Transmitter, AccessPointFixture.Probe, new[] { 1f })));
            Assert.Equal(AccessPointFixture.Probe, certificate2.LabguardEventCertificate2.ProbeSerialNumber.Value);
        }

        [Fact]
        public void AnswersTheReadCommands()
        {
            uint r = AccessPointFixture.Receiver;
            Command(EnumSubTypeCommand.LabguardGetTransmitterConfig, id => new GetTransmitterConfigReq(id, r), EnumSubTypeCommandResult.Labguard_GetTransmitterConfig);
            Command(EnumSubTypeCommand.LabguardGetReceiverConfig, id => new GetReceiverConfigReq(id, r), EnumSubTypeCommandResult.Labguard_GetReceiverConfig);
            Command(EnumSubTypeCommand.LabguardGetProbeConfig, id => new GetProbeConfigReq(id, r, 1), EnumSubTypeCommandResult.Labguard_GetProbeConfiguration);
            Command(EnumSubTypeCommand.LabguardGetVersion, id => new GetVersionReq(id, r), EnumSubTypeCommandResult.Labguard_GetVersion);
            Command(EnumSubTypeCommand.LabguardGetTransmitterStatus, id => new GetTransmitterStatusReq(id, r), EnumSubTypeCommandResult.Labguard_GetTransmitterStatus);
            Command(EnumSubTypeCommand.LabguardGetManualMeasurement, id => new GetManualMeasurementReq(id, r, 1), EnumSubTypeCommandResult.Labguard_GetManualMeasurement);
            List<Message> measurements = Command(EnumSubTypeCommand.LabguardGetProbeMeasurements, id => new GetProbeMeasurementReq(id, r, 1, 0, 3),
                EnumSubTypeCommandResult.Labguard_EndCommand);
            Assert.Contains(measurements, m => m.Header.SubType == (byte)EnumSubTypeCommandResult.Labguard_GetProbeMeasurement);
        }

        [Fact]
        public void SendsTheStateOfTheActionCommands()
        {
            uint r = AccessPointFixture.Receiver;
            AssertAckThenState(Command(EnumSubTypeCommand.LabguardTriggerEvent, id => new TriggerEventReq(id, r, AccessPointFixture.Probe, Lg3CommandType.EventStatus),
                EnumSubTypeCommandResult.Labguard_EndCommand));
            Command(EnumSubTypeCommand.LabguardSetProbeRelay, id => new SetProbeRelayReq(id, r, 1, true), EnumSubTypeCommandResult.Labguard_SetProbeRelay);
            AssertAckThenState(Command(EnumSubTypeCommand.LabguardRequestFindReceiver, id => new RequestFindReceiverReq(id, r), EnumSubTypeCommandResult.Labguard_EndCommand));
            AssertAckThenState(Command(EnumSubTypeCommand.LabguardResetLogs, id => new ResetLogsReq(id, r, 1, LogType.ProbeMeasurements), EnumSubTypeCommandResult.Labguard_EndCommand));
        }

        #endregion


        #region Règles

        [Fact]
        public void Caches_FindTheValueOfTheSameKeysOnly_AlarmOnce()
        {
            CommandCache commands = new CommandCache();
            commands.AddCommand(1, EnumSubTypeCommand.LabguardTriggerEvent, 10);
            Assert.Equal((short)10, commands.GetCommandId(1, EnumSubTypeCommand.LabguardTriggerEvent));
            Assert.Null(commands.GetCommandId(1, EnumSubTypeCommand.LabguardGetTransmitterStatus));
            Assert.Null(commands.GetCommandId(2, EnumSubTypeCommand.LabguardTriggerEvent));

            ChannelCache channels = new ChannelCache();
            channels.AddChannel(1, 3, 10);
            Assert.Equal((byte)3, channels.GetChannel(1, 10));
            Assert.Null(channels.GetChannel(1, 11));

            AlarmCache alarms = new AlarmCache();
            DateTime date = new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc);
            alarms.AddAlarm(new LabguardAlarm(1, 2, 3, date, EventType.ALARM_HIGH, new BinLbgMeasure(date, 1f)));
            Assert.Null(alarms.GetAlarm(2, 3, date.AddMinutes(1)));
            Assert.Null(alarms.GetAlarm(2, 4, date));
            Assert.NotNull(alarms.GetAlarm(2, 3, date));
            Assert.Null(alarms.GetAlarm(2, 3, date));
        }

        [Fact]
        public void Measures_AreSentInChunksOf50()
        {
            float[] values = Enumerable.Range(0, 120).Select(i => (float)i).ToArray();
            ap.Device.SendEvent(Lg3ReceiverStub.BuildEvent("measure", AccessPointFixture.Transmitter, 300099, values));
            List<int> chunks = new List<int>();
            Message message;
            while (chunks.Sum() < 120 && (message = ap.Server.WaitFor(m => m.Header.EnumType == EnumType.Measure
                && new LabguardMeasure(m.Payload.GetBytes()).SerialOfProbe.Value == 300099)) != null)
                chunks.Add(new LabguardMeasure(message.Payload.GetBytes()).Measures.Items.Count);
            Assert.Equal(new[] { 50, 50, 20 }, chunks);
        }

        [Fact]
        public void ProbeConfigurationWithoutPrograms_EndsWithAnError()
        {
            BinLabguardProbeConfig config = new BinLabguardProbeConfig();
            config.Programs.Items.Clear();
            List<Message> results = Command(EnumSubTypeCommand.LabguardSetProbeConfig, id => new SetProbeConfigReq(id, AccessPointFixture.Receiver.ToString(), 1, config),
                EnumSubTypeCommandResult.EndCommandWithIdShort);
            Assert.Equal((byte)EnumSubTypeCommandResult.Ack, results.First().Header.SubType);
            Assert.Equal(EndCommandWithIdShort.EnumResult.Failure, new EndCommandWithIdShort(results.Last().Payload.GetBytes()).Result.Value);
        }

        [Fact]
        public void CommandForAnotherAccessPoint_IsIgnored()
        {
            SW2PClientLabguard client = new SW2PClientLabguard("127.0.0.1", 1, AccessPointFixture.AccessPointId, new CommandCache(), new ChannelCache());
            List<Message> acks = new List<Message>();
            client.OnAckToSend += (sender, message) => acks.Add(message);
            MethodInfo onReceived = typeof(SW2PClientLabguard).GetMethod("Sw2pClient_OnReceived", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int id in new[] { AccessPointFixture.AccessPointId + 1, AccessPointFixture.AccessPointId })
                onReceived.Invoke(client, new object[] { null, Message.CommandToDevice((byte)EnumSubTypeCommand.LabguardGetVersion,
                    new ClientIdData(false, false, BitConverter.GetBytes(id)), new GetVersionReq(5, AccessPointFixture.Receiver)) });
            Assert.Single(acks);
        }

        #endregion
    }
}
