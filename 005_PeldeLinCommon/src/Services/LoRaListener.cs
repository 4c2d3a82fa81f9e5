/*
 * Receives LoRa uplinks over HTTP, turns them into SW2P messages and raises OnMessageToDispatch
 * for each one. It also returns pending downlink commands to gateways in the HTTP reply. The
 * constructor registers prefixes ending in /lora/, and Start runs ListenerThread, which hands each
 * request to the thread pool. ProcessRequest then routes the request by its last URL segment.
 * Commands from AddCommand are kept either in an Azure storage queue per gateway, when
 * QueueConnectionString1 is set, or in a locked in-memory list. FindCommand takes them back out
 * when a gateway reports.
 */
using Microsoft.Azure.Storage.Queue;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Protocol.LoRa;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace PeldeLin.Common.Services
{
    public sealed class LoRaListener : IDisposable
    {
        /// <summary>
        /// Only gateway uplinks on this LoRa port are converted. Uplinks on any other port get the
        /// no-command ack.
        /// </summary>
        private const int PORT_LORA_2 = 2;
        private readonly HttpListener httpListener;
        private readonly Thread thread;
        private readonly List<LoRaSpyGatewayCommand> commands;
        private readonly JsonSerializerSettings jsonSerializerSettings;
        /// <summary>
        /// This is non-null only when a queue connection string is configured. Every command method
        /// branches on it, so it fixes queue storage or the commands list for the whole life of the
        /// instance.
        /// </summary>
        private readonly AzureQueueUtils queueUtils;
        /// <summary>
        /// Guards commands, which thread-pool handlers and callers of AddCommand, RemoveCommand and
        /// RemoveAllCommands can reach at the same time.
        /// </summary>
        private readonly object commandsLocker = new object();
        /// <summary>
        /// Read once at type initialization. If the setting is missing, this is null and every
        /// request on the Objenious route fails the header comparison.
        /// </summary>
        private static readonly string ObjeniousHttpHeader = ConfigurationManager.AppSettings["ObjeniousHttpHeader"];

        /// <summary>
        /// Raised on thread-pool threads for each built uplink, gateway presentation and command
        /// ack, so handlers can run concurrently.
        /// </summary>
        public event EventHandler<Message> OnMessageToDispatch;

        public LoRaListener(string domain, int portHttp, int portHttps, string sslCertificateHash)
        {
            if (!HttpListener.IsSupported)
            {
                throw new NotSupportedException("Needs Windows XP SP2, Server 2003 or later.");
            }

            // Only the first connection string decides whether queue mode is used. The second is
            // passed along as read, possibly null.
            var connectionString1 = ConfigurationManager.AppSettings["QueueConnectionString1"];
            if (!string.IsNullOrEmpty(connectionString1))
            {
                this.queueUtils = new AzureQueueUtils(connectionString1, ConfigurationManager.AppSettings["QueueConnectionString2"]);
            }

            this.commands = new List<LoRaSpyGatewayCommand>();

            // Used both for parsing requests and for the ack JSON sent back to gateways. Output
            // property names are camel-cased, and null properties are left out.
            this.jsonSerializerSettings = new JsonSerializerSettings()
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };

            // An empty domain becomes the wildcard host, so the prefix accepts requests for any
            // host name on that port.
            if (string.IsNullOrWhiteSpace(domain))
            {
                domain = "*";
            }
            this.httpListener = new HttpListener();
            if (portHttp > 0)
            {
                this.httpListener.Prefixes.Add(string.Format("http://{0}:{1}/lora/", domain, portHttp));
                Logger.Debug("Listen HTTP : " + string.Format("http://{0}:{1}/lora/", domain, portHttp));
            }
            // A port of zero or less disables that scheme. HTTPS is added only when the
            // certificate is found by thumbprint. The hash is lower-cased here because
            // IsSslCertificateValide compares it with a lower-cased thumbprint.
            if (portHttps > 0 && sslCertificateHash != null && this.IsSslCertificateValide(sslCertificateHash.ToLower()))
            {
                this.httpListener.Prefixes.Add(string.Format("https://{0}:{1}/lora/", domain, portHttps));
                Logger.Debug("Listen HTTPS : " + string.Format("https://{0}:{1}/lora/", domain, portHttps));
            }

            // With no prefix the thread is never created, so Start does nothing.
            if (this.httpListener.Prefixes.Count == 0)
            {
                Logger.Error("No port to listen !!!");
                Logger.Error("Service Failed");
            }
            else
            {
                this.thread = new Thread(this.ListenerThread);
            }
        }

        public void Start()
        {
            if (this.thread != null)
            {
                this.thread.Start();
            }
        }

        /// <summary>
        /// Runs on the dedicated thread while the listener is listening. GetContext blocks until a
        /// request arrives, and it is evaluated before QueueUserWorkItem is called. This loop
        /// therefore only accepts requests, while pool threads process them. Exceptions from
        /// GetContext are logged, and the loop then tests IsListening again.
        /// </summary>
        public void ListenerThread()
        {
            this.httpListener.Start();

            while (this.httpListener.IsListening)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem((c) =>
                    {
                        var context = c as HttpListenerContext;
                        try
                        {
                            this.ProcessRequest(context);
                        }
                        catch (Exception e)
                        {
                            Logger.Exception(e);
                        }
                        finally
                        {
                            // Closing the output stream completes the response whether or not the
                            // handler threw.
                            context.Response.OutputStream.Close();
                        }
                    }, this.httpListener.GetContext());
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }
        }

        void ProcessRequest(HttpListenerContext context)
        {
            if (context.Request.Url.Segments != null && context.Request.Url.Segments.Length == 3)
            {
                switch (context.Request.Url.Segments[2])
                {
                    case "objenious":
                        this.ProcessRequestObjenious(context);
                        break;
                    case "kpn":
                        this.ProcessRequestKpn(context);
                        break;
                    case "gateway":
                        this.ProcessRequestGateway(context);
                        break;
                    case "test":
                        // Test route: logs the raw body and answers plain OK.
                        Logger.Debug(ReadJsonContent(context));
                        context.Response.StatusCode = 200;
                        context.Response.ContentType = "text/plain";
                        byte[] response4 = Encoding.UTF8.GetBytes("OK");
                        context.Response.ContentLength64 = response4.Length;
                        context.Response.OutputStream.Write(response4, 0, response4.Length);
                        break;
                }
            }
        }

        void ProcessRequestObjenious(HttpListenerContext context)
        {
            string json = null;
            try
            {
                // The header must equal the configured value exactly. A mismatch is only logged,
                // and the body is not read.
                var key = context.Request.Headers.Get("key");
                if (key == null || key != ObjeniousHttpHeader)
                {
                    Logger.Debug("Key in header Invalid");
                }
                else
                {
                    json = ReadJsonContent(context);
                    var message = this.GetJsonObject<ObjeniousMessage>(json);
                    // Only uplink messages with a non-empty clear-text payload are converted.
                    // Anything else still gets the OK reply below.
                    if (message != null
                        && !string.IsNullOrEmpty(message.Payload_cleartext)
                        && message.Type != null && message.Type == ObjeniousMessage.uplink)
                    {
                        Logger.Debug(message.Device_properties.Deveui, json);
                        // The message type is read from the first two characters of the clear-text
                        // payload before the whole message is converted.
                        this.ProcessMessage(this.FindMessageType(message.Payload_cleartext), message.Device_properties.Deveui, message);
                    }
                }
            }
            catch (Exception e)
            {
                if (json != null)
                {
                    Logger.Error(json);
                }
                Logger.Exception(e);
            }

            // The reply is 200 OK in every case, including a rejected key, bad JSON or a failed
            // conversion.
            context.Response.StatusCode = 200;
            context.Response.ContentType = "text/plain";
            byte[] response = Encoding.UTF8.GetBytes("OK");
            context.Response.ContentLength64 = response.Length;
            context.Response.OutputStream.Write(response, 0, response.Length);
        }

        void ProcessRequestKpn(HttpListenerContext context)
        {
            string json = null;
            try
            {
                json = ReadJsonContent(context);
                var message = this.GetJsonObject<KpnMessage>(json);
                // This route passes the raw hex payload, and ProcessMessage(string, ...) derives
                // the message type from it.
                if (message != null
                    && message.DevEUI_uplink != null
                    && !string.IsNullOrEmpty(message.DevEUI_uplink.Payload_hex))
                {
                    Logger.Debug(message.DevEUI_uplink.DevEUI, json);
                    this.ProcessMessage(message.DevEUI_uplink.Payload_hex, message.DevEUI_uplink.DevEUI, message);
                }
            }
            catch (Exception e)
            {
                if (json != null)
                {
                    Logger.Error(json);
                }
                Logger.Exception(e);
            }

            context.Response.StatusCode = 200;
            context.Response.ContentType = "text/plain";
            byte[] response = Encoding.UTF8.GetBytes("OK");
            context.Response.ContentLength64 = response.Length;
            context.Response.OutputStream.Write(response, 0, response.Length);
        }

        void ProcessRequestGateway(HttpListenerContext context)
        {
            string json = null;
            string deviceEui = null, gatewayId = null;
            try
            {
                // The raw text is kept because the presentation test below is a plain substring
                // search. It matches only "code":194 written with no space, so a body spelled
                // "code": 194 is parsed as an ordinary uplink.
                json = ReadJsonContent(context);

                // check if it's a presentation message from gateway
                if (json.IndexOf("\"code\":194") > -1)
                {
                    this.ProcessGatewayPresentation(json);
                }
                else
                {
                    var message = this.GetJsonObject<GatewayMessage>(json);
                    // Only uplinks on PORT_LORA_2 with a payload are converted. In every other
                    // case deviceEui stays null, and the gateway gets the no-command ack.
                    if (message != null && message.Payload != null && message.Port == PORT_LORA_2)
                    {
                        if (message.GatewayId == null)
                        {
                            // The placeholder gives logging and the command lookup below a gateway
                            // key when the gateway sends none.
                            message.GatewayId = "_unknown";
                        }
                        deviceEui = message.DeviceEui;
                        gatewayId = message.GatewayId;
                        Logger.Debug(deviceEui, json);
                        this.ProcessMessage(this.FindMessageType(message.Payload), message.DeviceEui, message);
                    }
                }
            }
            catch (Exception e)
            {
                if (json != null)
                {
                    Logger.Error(json);
                }
                Logger.Exception(e);
            }

            // A gateway receives at most one pending command per uplink. The command that
            // FindCommand removes is serialized into this reply, and an ack for it is dispatched
            // at the same time.
            string output = null;
            LoRaSpyGatewayCommand command = null;
            if (deviceEui != null)
            {
                // The device EUI is converted to a serial so it can be compared with the
                // DeviceSerial.Serial of stored commands.
                command = this.FindCommand(DeviceUtils.DeviceEuiToSerial(deviceEui), gatewayId);
            }

            try
            {
                if (null != command)
                {
                    Logger.Debug("CMD to send : " + command.CommandIdShort);
                    output = JsonConvert.SerializeObject(new AckGatewayJson.AckWithCommand(command), this.jsonSerializerSettings);
                    // The ack is dispatched as soon as the command is placed in the reply, without
                    // waiting for any confirmation from the gateway.
                    SendCommandAckToDispatcher(command.CommandIdShort, command.DeviceSerial.Serial);
                }
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }

            // Reached when no command was pending or when serializing the command failed.
            if (null == output)
            {
                output = JsonConvert.SerializeObject(new AckGatewayJson.NoCommand(), this.jsonSerializerSettings);
            }

            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json";
            byte[] response = Encoding.UTF8.GetBytes(output);
            context.Response.ContentLength64 = response.Length;
            context.Response.OutputStream.Write(response, 0, response.Length);
        }

        /// <summary>
        /// Builds a presence message from the gateway id (as the ASCII client id), its application
        /// number and its model, then dispatches it. The gateway still gets only the no-command
        /// ack, because deviceEui stays null on this path.
        /// </summary>
        void ProcessGatewayPresentation(string jsonContent)
        {
            var gatewayPresentation = this.GetJsonObject<GatewayPresenceMessage>(jsonContent);
            if (gatewayPresentation != null)
            {
                // build message
                ClientIdData cID = new ClientIdData(true, true, Encoding.ASCII.GetBytes(gatewayPresentation.GatewayId));
                LoRaSpyGatewayPresence payload = new LoRaSpyGatewayPresence(
                    gatewayPresentation.GatewayId,
                    gatewayPresentation.Appli_NR,
                    gatewayPresentation.GatewayModel);
                Message message = Message.ForDefaultVersion((EnumType)(byte)Cx.E_SW2P_TYPE_ASSET_OR_GENERIC_CLIENT_WITHOUT_ID, (byte)69, cID, payload.GetBytes());

                if (message != null && this.OnMessageToDispatch != null)
                {
                    this.OnMessageToDispatch(this, message);
                }
            }
        }

        /// <summary>
        /// Only a positive command id produces an ack. With zero, a negative id or no subscriber,
        /// an error is logged instead. The client id is the device serial in ASCII.
        /// </summary>
        void SendCommandAckToDispatcher(short cmdIdShort, string commDeviceSerial)
        {
            if (this.OnMessageToDispatch != null && cmdIdShort > 0)
            {
                Message message = Message.ForDefaultVersion(
                     (EnumType)(byte)Cx.E_SW2P_TYPE_CD_RESULT_FOR_SUBTYPE_OF_CMD,
                     (byte)Cx.E_SW2P_SUBTYPE_ACK,
                     new ClientIdData(true, true, Encoding.ASCII.GetBytes(commDeviceSerial)),
                     new Ack(cmdIdShort));

                this.OnMessageToDispatch(this, message);
            }
            else
            {
                Logger.Error("SendCommandAckToDispatcher failure for cmdId : " + cmdIdShort.ToString());
            }
        }

        /// <summary>
        /// Removes and returns one pending command, or null. With a queue, one message is dequeued
        /// from the queue for gatewaySerial and rebuilt from its bytes, and errors are logged and
        /// give null. Without a queue, the first stored command whose device serial equals serial
        /// or whose gateway serial equals gatewaySerial is removed under the lock, so each stored
        /// command is handed out once.
        /// </summary>
        LoRaSpyGatewayCommand FindCommand(string serial, string gatewaySerial)
        {
            if (this.queueUtils != null)
            {
                try
                {
                    var message = this.queueUtils.DequeueMessage(gatewaySerial);
                    if (message != null)
                    {
                        var command = new LoRaSpyGatewayCommand(message.AsBytes);
                        return command;
                    }
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                }

                return null;
            }
            else
            {
                lock (this.commandsLocker)
                {
                    var command = this.commands.FirstOrDefault((c) =>
                    {
                        return c.DeviceSerial.Serial == serial || c.GatewaySerial.Serial == gatewaySerial;
                    });
                    if (command != null)
                    {
                        this.commands.Remove(command);
                    }

                    return command;
                }
            }
        }

        /// <summary>
        /// Malformed JSON throws here. Each request handler catches that and logs the raw body with
        /// the exception.
        /// </summary>
        T GetJsonObject<T>(string jsonContent)
        {
            return JsonConvert.DeserializeObject<T>(jsonContent, this.jsonSerializerSettings);
        }

        /// <summary>
        /// Reads the whole request body as text. StreamReader decodes it as UTF-8 unless a byte
        /// order mark says otherwise, and the request content type is ignored.
        /// </summary>
        static string ReadJsonContent(HttpListenerContext context)
        {
            using (var stream = new System.IO.StreamReader(context.Request.InputStream))
            {
                return stream.ReadToEnd();
            }
        }

        /// <summary>
        /// Passes payload[1] and then payload[0] to ByteUtils.twoBytes2int. The cast to byte keeps
        /// only the lowest eight bits of the result before it becomes the enum. A payload shorter
        /// than two bytes throws IndexOutOfRangeException.
        /// </summary>
        EnumLoRaMessageType FindMessageType(byte[] payloadHexa)
        {
            return (EnumLoRaMessageType)(byte)ByteUtils.twoBytes2int(payloadHexa[1], payloadHexa[0]);
        }

        /// <summary>
        /// Upper-cases the first two hex characters, so "0a..." and "0A..." give the same type, and
        /// converts them to one byte. A single-character payload throws IndexOutOfRangeException.
        /// </summary>
        EnumLoRaMessageType FindMessageType(string payloadString)
        {
            return (EnumLoRaMessageType)ByteUtils.twoHexaCharsToByte(char.ToUpper(payloadString[0]), char.ToUpper(payloadString[1]));
        }

        void ProcessMessage(string payloadString, string devEui, object message)
        {
            this.ProcessMessage(this.FindMessageType(payloadString), devEui, message);
        }

        /// <summary>
        /// Wraps the source message in the payload class that matches its type and chooses the
        /// operator. Gateway messages keep Private, and the two operator message classes set their
        /// own value. A message of any other class leaves the payload null. The device EUI in ASCII
        /// becomes the client id.
        /// </summary>
        void ProcessMessage(EnumLoRaMessageType messageType, string devEui, object message)
        {
            ClientIdData cID = new ClientIdData(true, true, Encoding.ASCII.GetBytes(devEui));
            Binary.IBinObject payload = null;
            EnumLoRaSpyOperator ope = EnumLoRaSpyOperator.Private;
            var gwmsg = message as GatewayMessage;
            if (gwmsg != null)
            {
                payload = new GenericLoRaGateway(gwmsg);
            }
            else
            {
                var objmsg = message as ObjeniousMessage;
                if (objmsg != null)
                {
                    ope = EnumLoRaSpyOperator.Objenious;
                    payload = new GenericLoRaObjenious(objmsg);
                }
                else
                {
                    var kpnmsg = message as KpnMessage;
                    if (kpnmsg != null)
                    {
                        ope = EnumLoRaSpyOperator.Kpn;
                        payload = new GenericLoRaKpn(kpnmsg);
                    }
                }
            }

            Message sw2Message = BuildMessage(messageType, cID, payload, ope);

            // A null result means BuildMessage has no case for the type, so the uplink is dropped
            // without dispatch. Otherwise it is logged under the gateway id or a fixed operator
            // label and then dispatched.
            if (sw2Message != null && this.OnMessageToDispatch != null)
            {
                var gwmgs2 = message as GatewayMessage;
                if (gwmgs2 != null)
                {
                    Logger.LogMessage(gwmgs2.GatewayId, sw2Message.ToString());
                }
                else if (message is ObjeniousMessage)
                {
                    Logger.LogMessage("Objenious", sw2Message.ToString());
                }
                else if (message is KpnMessage)
                {
                    Logger.LogMessage("Kpn", sw2Message.ToString());
                }
                this.OnMessageToDispatch(this, sw2Message);
            }
        }

        /// <summary>
        /// Maps a LoRa message type to an SW2P type and subtype. Each family first takes the
        /// private-gateway subtype and replaces it when the operator is one of the two network
        /// operators. Alarms reuse the measure subtypes under a different SW2P type, and the three
        /// read answers all use the command-result type. Any type not listed returns null.
        /// </summary>
        static Message BuildMessage(EnumLoRaMessageType messageType, ClientIdData clientId, PeldeLin.Binary.IBinObject sw2pPayload, EnumLoRaSpyOperator ope)
        {
            Message sw2Message = null;
            byte subType;
            switch (messageType)
            {
                case EnumLoRaMessageType.Measure_2o:
                case EnumLoRaMessageType.Measure_T1_2o_1o:
                case EnumLoRaMessageType.Measure_2x2o:
                case EnumLoRaMessageType.Measure_2x2o_1o:
                case EnumLoRaMessageType.Measure_1o:
                case EnumLoRaMessageType.Measure_T1_2o:
                case EnumLoRaMessageType.Measure_ToR:
                    subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_MEASURE;
                    if (ope == EnumLoRaSpyOperator.Objenious)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_MEASURE_OBJENIOUS;
                    }
                    else if (ope == EnumLoRaSpyOperator.Kpn)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_MEASURE_KPN;
                    }

                    sw2Message = Message.ForDefaultVersion(
                        (EnumType)(byte)Cx.E_SW2P_TYPE_MESSAGE_GATEWAY_OR_CONCENTRATOR,
                        subType,
                        clientId,
                        sw2pPayload);
                    break;

                case EnumLoRaMessageType.Alarm:
                    subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_MEASURE;
                    if (ope == EnumLoRaSpyOperator.Objenious)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_MEASURE_OBJENIOUS;
                    }
                    else if (ope == EnumLoRaSpyOperator.Kpn)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_MEASURE_KPN;
                    }

                    sw2Message = Message.ForDefaultVersion(
                        (EnumType)(byte)Cx.E_SW2P_TYPE_PARTICULAR_MESSAGE_FOR_GATEWAY,
                        subType,
                        clientId,
                        sw2pPayload);
                    break;

                case EnumLoRaMessageType.Presentation:
                    subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_PRESENTATION;
                    if (ope == EnumLoRaSpyOperator.Objenious)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_PRESENTATION_OBJENIOUS;
                    }
                    else if (ope == EnumLoRaSpyOperator.Kpn)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_PRESENTATION_KPN;
                    }

                    sw2Message = Message.ForDefaultVersion(
                        (EnumType)(byte)Cx.E_SW2P_TYPE_ASSET_OR_GENERIC_CLIENT_WITHOUT_ID,
                        subType,
                        clientId,
                        sw2pPayload);
                    break;

                case EnumLoRaMessageType.ReadFromToMeasure_2o:
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o_1o:
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o:
                case EnumLoRaMessageType.ReadFromToMeasure_2x2o_1o:
                case EnumLoRaMessageType.ReadFromToMeasure_1o:
                case EnumLoRaMessageType.ReadFromToMeasure_T1_2o:
                case EnumLoRaMessageType.ReadFromToMeasure_U_ToR:
                    subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_HISTORICAL_MEASURES_INTERVAL;
                    if (ope == EnumLoRaSpyOperator.Objenious)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_HISTORICAL_MEASURES_INTERVAL_OBJENIOUS;
                    }
                    else if (ope == EnumLoRaSpyOperator.Kpn)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_HISTORICAL_MEASURES_INTERVAL_KPN;
                    }

                    sw2Message = Message.ForDefaultVersion(
                          (EnumType)(byte)Cx.E_SW2P_TYPE_CD_RESULT_FOR_SUBTYPE_OF_CMD,
                          subType,
                          clientId,
                          sw2pPayload);
                    break;

                case EnumLoRaMessageType.ReadGaugingTableAnswer:
                    subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_GAUGING_TABLE;
                    if (ope == EnumLoRaSpyOperator.Objenious)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_GAUGING_TABLE_OBJENIOUS;
                    }
                    else if (ope == EnumLoRaSpyOperator.Kpn)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_GAUGING_TABLE_KPN;
                    }

                    sw2Message = Message.ForDefaultVersion(
                         (EnumType)(byte)Cx.E_SW2P_TYPE_CD_RESULT_FOR_SUBTYPE_OF_CMD,
                         subType,
                         clientId,
                         sw2pPayload);
                    break;

                case EnumLoRaMessageType.ReadFlashAnswer:
                    subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_FLASH;
                    if (ope == EnumLoRaSpyOperator.Objenious)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_FLASH_OBJENIOUS;
                    }
                    else if (ope == EnumLoRaSpyOperator.Kpn)
                    {
                        subType = GatewayConst.E_SW2P_SUBTYPE_LORASPY_READ_FLASH_KPN;
                    }

                    sw2Message = Message.ForDefaultVersion(
                         (EnumType)(byte)Cx.E_SW2P_TYPE_CD_RESULT_FOR_SUBTYPE_OF_CMD,
                         subType,
                         clientId,
                         sw2pPayload);
                    break;
            }

            return sw2Message;
        }

        /// <summary>
        /// Stop makes IsListening false, so the ListenerThread loop ends once its pending
        /// GetContext call returns or fails. Close then releases the listener.
        /// </summary>
        public void Stop()
        {
            this.httpListener.Stop();
            this.httpListener.Close();
        }

        /// <summary>
        /// Searches the local machine's personal store for a certificate whose SHA-1 thumbprint,
        /// lower-cased, equals the given hash, so the hash must be passed in lower case. Errors
        /// opening the store are logged and count as not found. The store is closed in every case.
        /// </summary>
        bool IsSslCertificateValide(string sslCertificateHash)
        {
            X509Store store = new X509Store(StoreLocation.LocalMachine);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certificates = store.Certificates;
                var enumerator = certificates.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.GetCertHashString().ToLower() == sslCertificateHash)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// With a queue, the command is stored as bytes in the queue for its gateway serial, where
        /// FindCommand later dequeues it. Otherwise it is appended to the in-memory list. Failures
        /// are logged and not thrown, so the caller gets no sign of them.
        /// </summary>
        public void AddCommand(LoRaSpyGatewayCommand command)
        {
            if (this.queueUtils != null)
            {
                try
                {
                    this.queueUtils.EnqueueMessage(command.GatewaySerial.Serial, command.GetBytes());
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                }
            }
            else
            {
                try
                {
                    lock (this.commandsLocker)
                    {
                        this.commands.Add(command);
                        Logger.Debug($"[{command.DeviceSerial.Serial}] AddCmd {command.CommandIdShort} pour GTW {command.GatewaySerial.Serial}");
                    }
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                }
            }
        }

        /// <summary>
        /// In queue mode, removal is passed to the queue by gateway serial and bytes. In memory,
        /// every stored command with the same CommandIdShort is removed, whatever its device or
        /// gateway.
        /// </summary>
        public void RemoveCommand(LoRaSpyGatewayCommand commandToRemove)
        {
            if (this.queueUtils != null)
            {
                try
                {
                    this.queueUtils.RemoveMessage(commandToRemove.GatewaySerial.Serial, commandToRemove.GetBytes());
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                }
            }
            else
            {
                lock (this.commandsLocker)
                {
                    this.commands.RemoveAll((c) => { return c.CommandIdShort == commandToRemove.CommandIdShort; });
                }
            }
        }

        /// <summary>
        /// Only clears the in-memory list. With a queue configured it does nothing.
        /// </summary>
        public void RemoveAllCommands()
        {
            if (this.queueUtils == null)
            {
                lock (this.commandsLocker)
                {
                    this.commands.Clear();
                }
            }
        }

        /// <summary>
        /// Closes the listener if one exists. The listener thread is not joined here.
        /// </summary>
        public void Dispose()
        {
            if (this.httpListener != null)
            {
                this.httpListener.Close();
            }
            GC.SuppressFinalize(this);
        }
    }
}
