// STAND-IN (bouchon) : récepteur Labguard 3. Ce n'est pas un produit du projet.
// Il se connecte au port des appareils du point d'accès, répond aux requêtes LG3 qu'il reçoit
// (GetVersion avec le numéro de série et le code produit donnés, les autres avec StatusCommand = succès)
// et envoie les événements demandés sur sa ligne de commande (mesures, alarme, statut, version d'un émetteur).
// Les trames sont faites et lues avec le format du driver (Labguard3Driver : ProtocolTools, Communication, CommandFactory).
using Labguard3Driver.Lg3Communication;
using Labguard3Driver.Lg3Communication.Protocol;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Labguard.Stubs
{
    public class Lg3ReceiverStub
    {
        #region Attributes

        private readonly uint serialNumber;
        private readonly ProductCode productCode;
        private TcpClient tcpClient;
        private byte frameIndex;
        private readonly List<byte> request = new List<byte>();

        // Complète la réponse d'une requête avant son envoi : par défaut, un statut de sonde, une mesure manuelle, trois mesures
        public Action<ICommand> FillAnswer { get; set; } = command =>
        {
            Measurement measurement = new Measurement { Date = DateTime.UtcNow.Date, Value = new Lg3Float(21.5f) };
            switch (command)
            {
                case GetTransmitterStatus status:
                    status.ProbeStatus.Add(new ProbeEventStatus { SerialNumber = 300003, Channel = 1, LastMeasurement = measurement });
                    break;
                case ModeManual modeManual:
                    modeManual.OutputCorrected = measurement;
                    break;
                case GetProbeMeasurements measurements:
                    measurements.Measurements = Enumerable.Range(0, 3).Select(i => new Measurement { Date = measurement.Date.AddMinutes(i), Value = new Lg3Float(20 + i) }).ToList();
                    break;
            }
        };

        public event Action<ICommand> OnRequest;

        #endregion


        public Lg3ReceiverStub(uint serialNumber, ProductCode productCode)
        {
            this.serialNumber = serialNumber;
            this.productCode = productCode;
        }

        public void Connect(string host, int port)
        {
            tcpClient = new TcpClient(host, port);
            new Thread(ReceiveThread) { IsBackground = true }.Start();
        }

        public void Close()
        {
            tcpClient.Close();
        }

        /// <summary>
        /// Envoie un événement (trame Event, les entrées de la commande)
        /// </summary>
        public void SendEvent(ICommand command)
        {
            lock (request)
            {
                Communication.BuildEventFrame(new List<ICommand> { command }, command.SerialNumber, ref frameIndex).ForEach(Send);
            }
        }

        #region Réception

        private void ReceiveThread()
        {
            List<byte> frame = new List<byte>();
            bool escape = false;
            byte[] buffer = new byte[1024];
            try
            {
                int read;
                while ((read = tcpClient.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < read; i++)
                    {
                        byte b = buffer[i];
                        if (b == 0xC0) { frame.Clear(); escape = false; }
                        else if (b == 0xC1) { OnFrame(frame.ToArray()); frame.Clear(); }
                        else if (b == 0x7C) { escape = true; }
                        else { frame.Add(escape ? (byte)(b ^ 0x20) : b); escape = false; }
                    }
                }
            }
            catch (Exception) { }
        }

        private void OnFrame(byte[] frame)
        {
            if (frame.Length < 8 || !ProtocolTools.CheckCrc(frame))
            {
                return;
            }
            FrameType type = (FrameType)frame[0];
            uint serial = ProtocolTools.GetSerialNumber(frame);
            if (!FrameTypeComparer.Contains(type, FrameType.Request))
            {
                return;
            }
            if (!FrameTypeComparer.Contains(type, FrameType.Data))
            {
                request.Clear();
            }
            request.AddRange(frame.Skip(6).Take(frame.Length - 8));
            byte[] data = request.ToArray();
            if (ProtocolTools.Analyze(data, (ushort)data.Length, true, false, out FrameContent content) != FrameStatus.OK)
            {
                return;
            }
            request.Clear();
            for (int i = 0; i < content.CommandHeader.CmdNumber; i++)
            {
                ICommand command = CommandFactory.BuildOutput(content.Commands[i]);
                command.GetInputFromBytes(content.Data[i]);
                command.SerialNumber = serial;
                OnRequest?.Invoke(command);
                Answer(command);
            }
        }

        private void Answer(ICommand command)
        {
            uint serial = command.SerialNumber == 0 ? serialNumber : command.SerialNumber;
            if (command is GetVersion getVersion)
            {
                getVersion.Infos.ProductCode = productCode;
            }
            ((CommandCommon)command).StatusCommand = StatusCommand.STATUS_SUCCESS;
            FillAnswer(command);
            lock (request)
            {
                Communication.BuildAnswerFrame(new List<ICommand> { command }, serial, ref frameIndex).ForEach(Send);
            }
        }

        private void Send(byte[] bytes)
        {
            tcpClient.GetStream().Write(bytes, 0, bytes.Length);
        }

        #endregion


        #region Ligne de commande

        /// <summary>
        /// Lg3ReceiverStub host port serial productCode(hex)
        /// puis, une par ligne : measure|alarm|status transmitter probe value [value...] ; version transmitter probe ; quit
        /// </summary>
        public static void Main(string[] args)
        {
            Lg3ReceiverStub receiver = new Lg3ReceiverStub(uint.Parse(args[2]), (ProductCode)Convert.ToInt32(args[3], 16));
            receiver.OnRequest += command => Console.WriteLine("Request " + command.Type + " for " + command.SerialNumber + " : " + command.InputDataAsString);
            receiver.Connect(args[0], int.Parse(args[1]));
            Console.WriteLine("Connected to " + args[0] + ":" + args[1]);
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 3) continue;
                uint transmitter = uint.Parse(words[1]);
                uint probe = uint.Parse(words[2]);
                float[] values = words.Skip(3).Select(float.Parse).ToArray();
                receiver.SendEvent(BuildEvent(words[0], transmitter, probe, values));
                Console.WriteLine("Sent " + words[0]);
            }
            receiver.Close();
        }

        /// <summary>
        /// Événement d'un émetteur : mesures (une par minute jusqu'à maintenant), alarme haute, statut, version
        /// </summary>
        public static ICommand BuildEvent(string kind, uint transmitter, uint probe, float[] values)
        {
            DateTime now = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(DateTime.UtcNow.Minute);
            switch (kind)
            {
                case "measure":
                    return new EventMeasurement
                    {
                        SerialNumber = transmitter,
                        SerialNumberOfProbe = probe,
                        Measurements = values.Select((v, i) => new Measurement { Date = now.AddMinutes(i - values.Length + 1), Value = new Lg3Float(v) }).ToList()
                    };
                case "alarm":
                    return new EventAlarms
                    {
                        SerialNumber = transmitter,
                        SerialNumberOfProbe = probe,
                        Alarms = values.Select(v => new Alarm { Date = now, Origin = EventType.ALARM_HIGH, Status = true, Value = new Lg3Float(v) }).ToList()
                    };
                case "status":
                    return new EventStatus
                    {
                        SerialNumber = transmitter,
                        ProbeStatus = values.Select((v, i) => new ProbeEventStatus { SerialNumber = probe, Channel = (byte)(i + 1), LastMeasurement = new Measurement { Date = now, Value = new Lg3Float(v) } }).ToList()
                    };
                default:
                    return new EventVersion
                    {
                        SerialNumber = transmitter,
                        Infos = new FactoryParameters { ProductCode = ProductCode.TRANSMITTER_RADIO },
                        ProbeIdentities = new List<ProbeIdentity> { new ProbeIdentity { Channel = 1, SerialNumber = probe, ProductCode = ProductCode.TEMPERATURE_LC } }
                    };
            }
        }

        #endregion
    }
}
