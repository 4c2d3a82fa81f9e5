// STAND-IN (bouchon) : tâche serveur de SyraNix. Ce n'est pas un produit du projet.
// Client SW2P du dispatcher (SW2PClientAsync, type ServerTask) : envoie une commande Labguard à un point d'accès
// (sous-type, id du point d'accès, champs du payload depuis la ligne de commande) et affiche, décodé, chaque message reçu.
using PeldeLin.Binary;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Protocol;
using PeldeLin.Protocol.Dispatcher;
using PeldeLin.Protocol.Dispatcher.Payloads;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Labguard.Stubs
{
    public class ServerTaskStub
    {
        #region Attributes

        private readonly SW2PClientAsync client;

        public BlockingCollection<Message> Received { get; } = new BlockingCollection<Message>();

        // Classe du payload de chaque sous-type de commande Labguard, et de chaque message que le point d'accès envoie
        private static readonly Dictionary<string, string> PayloadClasses = new Dictionary<string, string>
        {
            ["Command.LabguardSetProbeConfig"] = "SetProbeConfigReq", ["Command.LabguardSetTransmitterConfig"] = "SetTransmitterConfigReq",
            ["Command.LabguardSetReceiverConfig"] = "SetReceiverConfigReq", ["Command.LabguardSetCalibrationCertificate"] = "SetCalibrationCertificateReq",
            ["Command.LabguardSetAjustageCertificate"] = "SetAdjustageCertificateReq", ["Command.LabguardSetProbeRelay"] = "SetProbeRelayReq",
            ["Command.LabguardGetTransmitterConfig"] = "GetTransmitterConfigReq", ["Command.LabguardGetReceiverConfig"] = "GetReceiverConfigReq",
            ["Command.LabguardGetVersion"] = "GetVersionReq", ["Command.LabguardGetTransmitterStatus"] = "GetTransmitterConfigReq",
            ["Command.LabguardGetProbeConfig"] = "GetProbeConfigReq", ["Command.LabguardGetManualMeasurement"] = "GetManualMeasurementReq",
            ["Command.LabguardRequestFindReceiver"] = "RequestFindReceiverReq", ["Command.LabguardResetLogs"] = "ResetLogsReq",
            ["Command.LabguardGetProbeMeasurements"] = "GetProbeMeasurementReq", ["Command.LabguardGetCertificate2"] = "GetCertificate2Req",
            ["Command.LabguardTriggerEvent"] = "TriggerEventReq",
            ["CommandResult.Ack"] = "Ack", ["CommandResult.EndCommandWithIdShort"] = "EndCommandWithIdShort", ["CommandResult.Labguard_EndCommand"] = "StateCommandLabguard",
            ["CommandResult.Labguard_GetVersion"] = "GetVersionResp", ["CommandResult.Labguard_GetTransmitterStatus"] = "GetTransmitterStatusResp",
            ["CommandResult.Labguard_GetManualMeasurement"] = "GetManualMeasurementResp", ["CommandResult.Labguard_GetCertificate2"] = "GetCertificate2Resp",
            ["CommandResult.Labguard_GetTransmitterConfig"] = "GetTransmitterConfigResp", ["CommandResult.Labguard_GetProbeConfiguration"] = "GetProbeConfigurationResp",
            ["CommandResult.Labguard_GetReceiverConfig"] = "GetReceiverConfigResp", ["CommandResult.Labguard_SetProbeRelay"] = "SetProbeRelayResp",
            ["CommandResult.Labguard_GetProbeMeasurement"] = "GetProbeMeasurementResp",
            ["Measure.FromLabguard"] = "LabguardMeasure", ["Alarm.Labguard_Alarm"] = "LabguardAlarm",
            ["Message.Labguard_EventVersion"] = "LabguardEventVersion", ["Message.Labguard_EventStatus"] = "LabguardEventStatus",
            ["Message.Labguard_EventTransmitterConfig"] = "LabguardEventTransmitterConfiguration", ["Message.Labguard_EventTransmitterEvent"] = "LabguardEventTransmitterEvent",
            ["Message.Labguard_EventProbeConfig"] = "LabguardEventProbeConfig", ["Message.Labguard_EventProbeEvent"] = "LabguardEventProbeEvent",
            ["Message.Labguard_EventCertificate"] = "LabguardEventCertificate", ["Message.Labguard_EventCertificate2"] = "LabguardEventCertificate2",
        };

        #endregion


        public ServerTaskStub(string host, int port)
        {
            client = new SW2PClientAsync(host, port, Encoding.ASCII.GetBytes("ServerTaskStub"), true, EnumClientType.ServerTask, true);
            client.OnMessageReceived += (sender, message) => Received.Add(message);
            client.Start();
            // Souscription à tous les messages venant de tous les clients
            Subscription all = new Subscription((EnumType)Subscription.ALL, EnumVersion.Default, Subscription.ALL, Subscription.ClientFrom_ALL);
            client.Send(Message.Subscription(null, new Subscriptions(new List<Subscription> { all })));
        }

        public void Stop()
        {
            client.Stop();
        }

        /// <summary>
        /// Envoie une commande au point d'accès accessPointId
        /// </summary>
        public void SendCommand(EnumSubTypeCommand subType, int accessPointId, IBinObject payload)
        {
            client.Send(Message.CommandToDevice((byte)subType, new ClientIdData(false, false, BitConverter.GetBytes(accessPointId)), payload));
        }

        /// <summary>
        /// Premier message reçu (dans le délai) qui répond au filtre ; null sinon
        /// </summary>
        public Message WaitFor(Func<Message, bool> filter, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (Received.TryTake(out Message message, Math.Max(0, (int)(end - DateTime.UtcNow).TotalMilliseconds)))
            {
                if (filter(message)) return message;
            }
            return null;
        }

        #region Décodage

        public static string SubTypeName(Message message)
        {
            Type subTypes = typeof(EnumType).Assembly.GetType("PeldeLin.Common.Protocol.SW2P.EnumSubType" + message.Header.EnumType)
                ?? (message.Header.EnumType == EnumType.Message ? typeof(EnumSubTypeMessages) : null);
            return subTypes == null ? message.Header.SubType.ToString() : Enum.GetName(subTypes, message.Header.SubType) ?? message.Header.SubType.ToString();
        }

        /// <summary>
        /// Payload décodé avec la classe de son type et sous-type (null si inconnue)
        /// </summary>
        public static object Decode(Message message)
        {
            if (!PayloadClasses.TryGetValue(message.Header.EnumType + "." + SubTypeName(message), out string className)) return null;
            Type type = typeof(EnumType).Assembly.GetTypes().First(t => t.Name == className);
            return Activator.CreateInstance(type, message.Payload.GetBytes());
        }

        public static string Dump(object value, int depth = 0)
        {
            if (value == null) return "null";
            Type type = value.GetType();
            PropertyInfo valueProperty = type.GetProperty("Value");
            PropertyInfo floatProperty = type.GetProperty("FloatValue");
            if (floatProperty != null) return floatProperty.GetValue(value).ToString();
            if (valueProperty != null && type.Namespace == "PeldeLin.Binary" && depth > 0) return Dump(valueProperty.GetValue(value), depth);
            if (type.IsPrimitive || type.IsEnum || value is string || value is DateTime || depth > 3) return value.ToString();
            if (value is System.Collections.IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(o => Dump(o, depth + 1))) + "]";
            return "{" + string.Join(", ", type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && p.Name != "Items")
                .Select(p => p.Name + "=" + Dump(p.GetValue(value), depth + 1))
                .Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Dump(f.GetValue(value), depth + 1)))) + "}";
        }

        #endregion


        #region Ligne de commande

        /// <summary>
        /// ServerTaskStub host port accessPointId subType commandId serial [champs du constructeur du payload...]
        /// Envoie la commande, puis affiche les messages reçus pendant 30 secondes (ou sans commande : écoute seulement).
        /// </summary>
        public static void Main(string[] args)
        {
            ServerTaskStub server = new ServerTaskStub(args[0], int.Parse(args[1]));
            Thread.Sleep(1000);
            if (args.Length > 3)
            {
                EnumSubTypeCommand subType = (EnumSubTypeCommand)Enum.Parse(typeof(EnumSubTypeCommand), args[3]);
                Type payloadType = typeof(EnumType).Assembly.GetTypes().First(t => t.Name == PayloadClasses["Command." + subType]);
                string[] fields = args.Skip(4).ToArray();
                ConstructorInfo constructor = payloadType.GetConstructors().First(c => c.GetParameters().Length == fields.Length && c.GetParameters()[0].ParameterType != typeof(byte[]));
                object[] values = constructor.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, fields[i]) : Convert.ChangeType(fields[i], p.ParameterType)).ToArray();
                server.SendCommand(subType, int.Parse(args[2]), (IBinObject)constructor.Invoke(values));
                Console.WriteLine("Sent " + subType + " to access point " + args[2]);
            }
            DateTime end = DateTime.UtcNow.AddSeconds(30);
            while (server.Received.TryTake(out Message message, Math.Max(0, (int)(end - DateTime.UtcNow).TotalMilliseconds)))
            {
                Console.WriteLine(message.Header.EnumType + "/" + SubTypeName(message) + " from " + message.Header.ClientIdData?.IdString + " : " + Dump(Decode(message)));
            }
            server.Stop();
        }

        #endregion
    }
}
