/*
 * Turns lists of driver commands from Labguard transmitters and receivers into SW2P `Message`
 * objects and hands each one to subscribers of `OnMessageToSend`. `OnNetworkNotification` fills a
 * transmitter-to-receiver map. `GetReceiverSerial` reads that map to stamp a receiver serial on
 * nearly every outgoing payload. `OnEventsReceived` handles spontaneous events. Its `EventVersion`
 * case records which probe sits on which channel, and its `EventAlarms` case only stores alarms in
 * the shared alarm cache, so alarm messages go out later when a matching `EventMeasurement`
 * arrives. `OnAnswersReceived` handles command answers, using the command and channel caches plus
 * the probe map to rebuild correlation ids and probe serials, so the order in which notifications,
 * events and answers arrive changes what is sent.
 */
using Labguard3Driver;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using Labguard3Driver.Model.CommandsProcessing.Entity;
using PeldeLin.Binary;
using PeldeLin.Common.Binary;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.Alarms;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults.Labguard;
using PeldeLin.Common.Protocol.SW2P.Payloads.Messages.Labguard;
using PeldeLin.Common.Protocol.SW2P.Payloads.Measures;
using System;
using System.Collections.Generic;
using System.Linq;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace SyraNix.LabguardAccessPoint
{
    /// <summary>
    /// Receives both event and answer batches through `ICommandsReceiver` and produces no network
    /// traffic itself; every result leaves through the `OnMessageToSend` event, one `Message` per
    /// invocation, in the order the cases below raise them.
    /// </summary>
    class LabguardCommandsReceiver : ICommandsReceiver
    {
		#region Attributes

		/// <summary>
		/// Maps a transmitter serial to the serial of the receiver that last reported it; filled
		/// only by receiver network notifications and read only through `GetReceiverSerial`, with
		/// no removal anywhere in this class.
		/// </summary>
		readonly Dictionary<uint, uint> receiverByTransmitter;
		/// <summary>
		/// Maps (transmitter serial, channel) to the probe serial reported on that channel by the
		/// latest `EventVersion`; read back when a `GetCertificate2` answer has to name its probe,
		/// so that answer reports probe 0 until an `EventVersion` has been seen.
		/// </summary>
		readonly Dictionary<(uint, byte), uint> probeByChannel = new Dictionary<(uint, byte), uint>();
        readonly CustomLogger log;
		/// <summary>
		/// Shared cache of pending command ids, queried by transmitter serial and command subtype
		/// for answers (`GetTransmitterStatus`, `TriggerEvent`) whose own command id is not used
		/// here.
		/// </summary>
		readonly CommandCache commandeCache;
		/// <summary>
		/// Shared cache giving the channel a command targeted, queried by transmitter serial and
		/// command id; needed because the `GetCertificate2` and `GetProbeMeasurements` answers are
		/// resolved to a channel through it.
		/// </summary>
		readonly ChannelCache channelCache;
		/// <summary>
		/// Shared alarm store: `EventAlarms` adds to it and `EventMeasurement` looks entries up by
		/// transmitter serial, probe serial and date, so alarms are only sent once a measurement
		/// with the matching date comes in.
		/// </summary>
		readonly AlarmCache alarmCache;

		#endregion


		#region Events

		/// <summary>
		/// Every outgoing message is raised through this event; with no subscriber the
		/// null-conditional invokes drop the messages, while cache and map updates still happen.
		/// </summary>
		public event EventHandler<Message> OnMessageToSend;

		#endregion


		/// <summary>
		/// The three caches are supplied by the caller rather than created here, so the same
		/// instances can be filled or read by other code that shares them.
		/// </summary>
		internal LabguardCommandsReceiver(CustomLogger customLogger, CommandCache commandCache, ChannelCache channelCache, AlarmCache alarmCache)
        {
            this.log = customLogger;
            this.commandeCache = commandCache;
            this.channelCache = channelCache;
            this.alarmCache = alarmCache;

            receiverByTransmitter = new Dictionary<uint, uint>();
        }


        /// <summary>
        /// Gérer le réseau (récepteurs et émetteurs)
        /// </summary>
        /// <param name="networkNotificationEntity"></param>
        public void OnNetworkNotification(NetworkNotificationEntity networkNotificationEntity)
        {
            // Only notifications from receivers update the map; a notification about a transmitter
            // alone changes nothing, and a receiver with a null transmitter list is skipped
            // without clearing earlier entries.
            if (networkNotificationEntity.IsReceiver)
            {
                if (networkNotificationEntity.Transmitters != null)
				{
					foreach (var transmitter in networkNotificationEntity.Transmitters)
					{
						// The indexer overwrites, so when a transmitter shows up under a second
						// receiver the newest receiver wins; for example, transmitter 1000
						// reported by receiver 10 and then by receiver 20 maps to 20.
						receiverByTransmitter[transmitter.SerialNumber] = networkNotificationEntity.ReceiverSerialNumber;
					}
				}
            }
        }


        /// <summary>
        /// Envoyer les événements reçus des émetteurs
        /// </summary>
        /// <param name="commands">Event command d'alarme / measure ou status</param>
        /// <returns></returns>
        public bool OnEventsReceived(List<ICommand> commands)
        {
            // The try surrounds the whole `ForEach`, so an exception from one command stops
            // processing of the rest of the list; the error is logged and swallowed rather than
            // passed to the caller.
            try
            {
				commands.ForEach(command =>
				{
					// Logs the runtime type name and the sender's serial for every command before
					// dispatch, including types that fall to the default case.
					log.Info(string.Format("\n\n\t Event [{0}] reçue de [{1}]", command.GetType().Name, command.SerialNumber));

					switch (command)
					{
						// Pattern cases are tested top to bottom on the runtime type of each
						// command; each case builds one payload type and wraps it with
						// `Message.ForDefaultVersion` under a matching type and subtype.
						case EventVersion eventVersion:
							{
								// Copies each probe identity into the wire type and, at the same
								// time, refreshes the channel-to-probe map used later by
								// `GetCertificate2` answers.
								List<BinLbgProbeIdentity> lstProbes = new List<BinLbgProbeIdentity>();
								foreach (Labguard3Driver.Lg3CommunicationObjects.CustomTypes.ProbeIdentity p in eventVersion.ProbeIdentities)
								{
									lstProbes.Add(new BinLbgProbeIdentity(p.Channel, p.ProductCode, p.SerialNumber));
									// Overwrites any earlier probe on that channel; for example,
									// transmitter 1000 reporting probe 5555 on channel 2 stores
									// key (1000, 2) with value 5555, and a channel not listed this
									// time keeps its old entry.
									probeByChannel[(eventVersion.SerialNumber, p.Channel)] = p.SerialNumber;
								}
								// The receiver serial comes from the network map and is 0 when
								// this transmitter has never been listed by a receiver
								// notification.
								LabguardEventVersion infoVersion = new LabguardEventVersion(
									GetReceiverSerial(eventVersion.SerialNumber),
									eventVersion.SerialNumber,
									eventVersion.Infos.ProductCode,
									eventVersion.Firmware.Major,
									eventVersion.Firmware.Minor,
									eventVersion.Firmware.Build,
									lstProbes
								);
								var msgInfoVersion = Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventVersion, null, infoVersion);
								this.OnMessageToSend?.Invoke(this, msgInfoVersion);
								log.Debug("---- EventVersion:");
								log.Debug(" Serial number : " + eventVersion.SerialNumber);
								log.Debug(" Number of connected probes : " + eventVersion.NumberOfConnectedProbes);
								// The debug dump runs after the message is raised, so logging does
								// not delay or affect what is sent.
								eventVersion.ProbeIdentities.ForEach(p =>
								{
									log.Debug(string.Format("  Channel {0} : {1}", p.Channel, p.SerialNumber));
								});
							}
							break;
						case EventTransmitterConfiguration eventTransmitterConfiguration:
							{
								log.Debug("---- Event Transmitter Configuration:");
								log.Debug(" Serial number: " + eventTransmitterConfiguration.SerialNumber);
								// The transmitter configuration object is forwarded as received,
								// with only the receiver and transmitter serials added around it.
								var infoTransmitterConfiguration = new LabguardEventTransmitterConfiguration(
									GetReceiverSerial(eventTransmitterConfiguration.SerialNumber),
									eventTransmitterConfiguration.SerialNumber,
									eventTransmitterConfiguration.Configuration);
								this.OnMessageToSend?.Invoke(this,
									Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventTransmitterConfig, null, infoTransmitterConfiguration)
								);
							}
							break;
						case EventMeasurement eventMeasurement:
							{
								log.Debug("---- Event measurements:");
								log.Debug(" Serial number : " + eventMeasurement.SerialNumber + " Serial Probe : " + eventMeasurement.SerialNumberOfProbe);
								// Collects alarms that were cached by an earlier `EventAlarms` and
								// whose date equals one of these measurement dates; nothing is
								// queued when no cached alarm matches.
								List<LabguardAlarm> lstAlarm = new List<LabguardAlarm>();
								foreach (Measurement measure in eventMeasurement.Measurements)
								{
									log.Debug(string.Format("{0} - {1} ", measure.Value.ToFloat().ToString(), measure.Date));
									LabguardAlarm alarm = alarmCache.GetAlarm(eventMeasurement.SerialNumber, eventMeasurement.SerialNumberOfProbe, measure.Date);
									if (alarm != null)
									{
										// Attaches the measured value (converted to float) to the
										// alarm object returned by the cache before it is sent.
										alarm.Measure = new BinLbgMeasure(measure.Date, measure.Value.ToFloat());
										lstAlarm.Add(alarm);
									}
								}
								//on envoi le Measure
								var payloadsMeasurements = MessageBuilderUtils.MeasurementsGrouper(eventMeasurement, GetReceiverSerial(eventMeasurement.SerialNumber));

								// Alarm messages are raised before the measurement messages, so a
								// subscriber sees the alarm first for the same batch.
								foreach (LabguardAlarm s in lstAlarm)
								{
									log.Debug("Alarm Frame Sended > " + s.SerialTransmitter.Value + " > Probe : " + s.SerialOfProbe.Value + " > " + s.AlarmType.Value + " > " + s.Measure.Lbg3Float.FloatValue);
									var byteAlarm = Message.ForDefaultVersion(EnumType.Alarm, (byte)EnumSubTypeAlarm.Labguard_Alarm, null, s);
									this.OnMessageToSend?.Invoke(this, byteAlarm);
								}
								foreach (LabguardMeasure s in payloadsMeasurements)
								{
									var messageMeasurement = Message.ForDefaultVersion(EnumType.Measure, (byte)EnumSubTypeMeasure.FromLabguard, null, s);
									this.OnMessageToSend?.Invoke(this, messageMeasurement);
								}
							}
							break;
						case EventAlarms eventAlarm:
							{
								// Alarms here are only stored, not sent; sending happens when the
								// matching `EventMeasurement` is processed.
								log.Debug("Nb d'alarm > " + eventAlarm.Alarms.Count);
								foreach (Alarm alarm in eventAlarm.Alarms)
								{
									log.Debug(" > " + alarm.ToString() + " > Probe : " + eventAlarm.SerialNumberOfProbe);
									// Only alarms whose origin value is at most 0xff and whose
									// status flag is set are cached; for example, an alarm with
									// status false is logged and dropped.
									if (((int)alarm.Origin <= 0xff) && alarm.Status)
									{
										// The raw alarm value is wrapped in `BinLbg3Float` and
										// kept with the alarm date as the alarm's measure;
										// `EventMeasurement` replaces this measure with the
										// measured value when it finds the alarm.
										var m = new BinLbgMeasure(alarm.Date, new BinLbg3Float(alarm.Value));
										var a = new LabguardAlarm(
											GetReceiverSerial(eventAlarm.SerialNumber),
											eventAlarm.SerialNumber,
											eventAlarm.SerialNumberOfProbe,
											alarm.Date,
											alarm.Origin,
											m);
										alarmCache.AddAlarm(a);
									}
								}
							}
							break;
						case EventStatus eventStatus:
							{
								// Builds one status entry per probe from its last measurement and
								// alarm status; a null probe list is skipped by the
								// null-conditional call.
								List<BinLbgStatus> statusToSend = new List<BinLbgStatus>();
								log.Debug("TransmitterState : " + eventStatus.TransmitterStatus.TransmitterState);
								eventStatus.ProbeStatus?.ForEach(status =>
								{
									BinLbgMeasure measure = new BinLbgMeasure(status.LastMeasurement.Date, status.LastMeasurement.Value.ToFloat());
									var statu = new BinLbgStatus(status.SerialNumber, status.Channel, (byte)status.AlarmStatus, measure);
									statusToSend.Add(statu);
									log.Debug("[" + status.Channel + "] " + status.SerialNumber + " - " + measure.Lbg3Float.FloatValue);
								});
								// A status message goes out only when at least one probe status
								// exists; a transmitter-only status is logged and not forwarded.
								if (eventStatus.ProbeStatus != null && eventStatus.ProbeStatus.Count > 0)
								{
									LabguardEventStatus s = new LabguardEventStatus(
										GetReceiverSerial(eventStatus.SerialNumber),
										eventStatus.SerialNumber,
										(byte)eventStatus.ProbeStatus.Count,
										statusToSend
									);
									var bytes = Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventStatus, null, s);
									this.OnMessageToSend?.Invoke(this, bytes);
								}
							}
							break;
						case EventTransmitterEvents eventTransmitterEvents:
							{
								log.Debug("---- Event Transmitter Event:");
								log.Debug(" Serial number: " + eventTransmitterEvents.SerialNumber);
								// The grouper may turn the transmitter's event log into several
								// payloads, each raised as its own message; the loop below only
								// logs the events and does not change them.
								var payloadsTransmitterEvents = MessageBuilderUtils.TransmitterEventsGrouper(eventTransmitterEvents, GetReceiverSerial(eventTransmitterEvents.SerialNumber));

								foreach (Lg3Event e in eventTransmitterEvents.Events)
								{
									log.Debug(" Type: " + e.EventType);
									log.Debug(" Détail: " + e.Detail);
									log.Debug(" Date: " + e.Date.ToString());
								}
								foreach (var byteArray in payloadsTransmitterEvents)
								{
									var byteTransmitterEvent = Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventTransmitterEvent, null, byteArray);
									this.OnMessageToSend?.Invoke(this, byteTransmitterEvent);
								}
							}
							break;
						case EventProbeConfiguration eventProbeConfiguration:
							{
								log.Debug("---- Event ProbeConfiguration :");
								log.Debug(" Serial number: " + eventProbeConfiguration.SerialNumber);
								// The probe serial in this payload is taken from the probe's
								// factory parameters, not from the channel-to-probe map.
								var infoProbeConfiguration = new LabguardEventProbeConfig(
									GetReceiverSerial(eventProbeConfiguration.SerialNumber),
									eventProbeConfiguration.SerialNumber,
									eventProbeConfiguration.FactoryParameters.SerialNumber,
									eventProbeConfiguration.Configuration);
								this.OnMessageToSend?.Invoke(this,
									Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventProbeConfig, null, infoProbeConfiguration)
								);
							}
							break;
						case EventProbeEvents eventProbeEvents:
							{
								log.Debug("---- Event Probe Event:");
								log.Debug(" Serial number: " + eventProbeEvents.SerialNumber);
								log.Debug(" Serial Probe: " + eventProbeEvents.SerialNumberOfProbe);
								foreach (Lg3Event e in eventProbeEvents.Events)
								{
									log.Debug(" Date: " + e.Date.ToString());
									log.Debug(" Détail: " + e.Detail);
									log.Debug(" Type: " + e.EventType);
								}

								// As with transmitter events, the probe event log may be split
								// into several payloads, each raised separately.
								var payloadProbeEvents = MessageBuilderUtils.ProbeEventsGrouper(eventProbeEvents, GetReceiverSerial(eventProbeEvents.SerialNumber));

								foreach (var byteArray in payloadProbeEvents)
								{
									var byteProbeEvent = Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventProbeEvent, null, byteArray);
									this.OnMessageToSend?.Invoke(this, byteProbeEvent);
								}
							}
							break;
						case EventCertificate eventCertificate:
							{
								log.Debug("EventCertificate > " + eventCertificate.SerialNumber + " > " + eventCertificate.ProbeSerialNumber);
								// Forwards the certificate contents and date of the probe named in
								// the event, adding the receiver and transmitter serials.
								var infoCertificate = new LabguardEventCertificate(
									GetReceiverSerial(eventCertificate.SerialNumber),
									eventCertificate.SerialNumber,
									eventCertificate.ProbeSerialNumber,
									eventCertificate.Certificate,
									eventCertificate.Date
								);
								OnMessageToSend?.Invoke(this,
									Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventCertificate, null, infoCertificate)
								);
							}
							break;
						case EventCertificate2 eventCertificate2:
							{
								log.Debug("EventCertificate2 > " + eventCertificate2.SerialNumber + " > " + eventCertificate2.ProbeSerialNumber);
								// Forwards the adjustment, calibration, validity and
								// correction-activation data of the probe named in the event as
								// one payload.
								var infoCertificate = new LabguardEventCertificate2(
									GetReceiverSerial(eventCertificate2.SerialNumber),
									eventCertificate2.SerialNumber,
									eventCertificate2.ProbeSerialNumber,
									eventCertificate2.Adjustage,
									eventCertificate2.Calibration,
									eventCertificate2.CertificateValidity,
									eventCertificate2.CorrectionActivation.Activation
								);
								OnMessageToSend?.Invoke(this,
									Message.ForDefaultVersion(EnumType.Message, (byte)EnumSubTypeMessages.Labguard_EventCertificate2, null, infoCertificate)
								);
							}
							break;
						// A `TriggerEvent` arriving as an event is ignored silently; its answer is
						// handled in `OnAnswersReceived`.
						case TriggerEvent _:
							break;
						// A `ModeManual` arriving as an event is only logged; its answer is
						// handled in `OnAnswersReceived`.
						case ModeManual modeManual:
							{
								log.Error("ModeManual Event result not managed : " + command.Type.ToString());
							}
							break;
						default:
							{
								// Any other command type is logged as an error and produces no
								// message.
								log.Error("Event not managed : " + command.Type.ToString());
							}
							break;
					}
				});

            }
            catch (System.Exception ex)
            {
                log.Error("Exception in OnEventsReceived : " + ex.Message);
                log.Error(ex.StackTrace);
            }

            // Returns true in every case, including after an exception has stopped the loop part
            // way.
            return true;
        }


		/// <summary>
		/// Envoyer les réponses aux commandes qui ont des correlations Id
		/// </summary>
		/// <param name="commands"></param>
		public void OnAnswersReceived(List<ICommand> commands)
        {
			// As in `OnEventsReceived`, one exception ends handling of the remaining answers in
			// the list, and it is logged, not rethrown.
			try
			{
				//on traite chaque commande reçues
				commands.ForEach(command =>
				{
					log.Info(string.Format("\n\n\t Answer [{0}] from [{1}]", command.GetType().Name, command.SerialNumber));
					// The correlation id is read here only for logging; each case below decides
					// where its id comes from.
					ICommandId support = command as ICommandId;
					if (support != null)
						log.Info(string.Format("\t CommandId : {0}", support.CommandId));

					//in a switch case on teste les trames qui nous interesse
					switch (command)
					{
						case GetVersion getVersion:
							{
								// A version answer is forwarded only when its infos are present
								// and the product code is known; otherwise no result and no
								// end-of-command message is sent.
								if (getVersion.Infos != null && getVersion.Infos.ProductCode != ProductCode.UNKNOWN)
								{
									log.Debug("GetVersion > " + getVersion.SerialNumber);
									var getVersionResp = new GetVersionResp(GetReceiverSerial(getVersion.SerialNumber), getVersion.SerialNumber, getVersion);
									this.OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetVersion, null, getVersionResp));
								}
							}
                            break;
						case GetTransmitterStatus getTransmitterStatus:
                            {
                                // The command id is recovered from the command cache by
                                // transmitter serial and subtype rather than from the answer; when
                                // no id is found nothing is sent.
                                short? cmnId = commandeCache.GetCommandId(getTransmitterStatus.SerialNumber, EnumSubTypeCommand.LabguardGetTransmitterStatus);
                                if (cmnId != null)
                                {
                                    List<BinLbgStatus> statusToSend = new List<BinLbgStatus>();
                                    log.Debug("getTransmitterStatus : " + getTransmitterStatus.TransmitterStatus.TransmitterState);
                                    getTransmitterStatus.ProbeStatus?.ForEach(status =>
                                    {
                                        BinLbgMeasure measure = new BinLbgMeasure(status.LastMeasurement.Date, status.LastMeasurement.Value.ToFloat());
                                        var statu = new BinLbgStatus(
                                            status.SerialNumber,
                                            status.Channel,
                                            (byte)status.AlarmStatus,
                                            measure);
                                        statusToSend.Add(statu);
                                    });
                                    // Even with an id, an answer with no probe statuses sends
                                    // nothing, so the pending command gets no reply from here.
                                    if (getTransmitterStatus.ProbeStatus != null && getTransmitterStatus.ProbeStatus.Count > 0)
                                    {
                                        LabguardEventStatus infoStatus = new LabguardEventStatus(
                                            GetReceiverSerial(getTransmitterStatus.SerialNumber),
                                            getTransmitterStatus.SerialNumber,
                                            (byte)getTransmitterStatus.ProbeStatus.Count,
											statusToSend
										);
                                        // Reuses the event status payload and adds the recovered
                                        // command id.
                                        var sendTransmitterStatus = new GetTransmitterStatusResp((short)cmnId, infoStatus);
                                        var bytes = Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetTransmitterStatus, null, sendTransmitterStatus);
                                        OnMessageToSend?.Invoke(this, bytes);
                                    }
                                }
                            }
                            break;
                        case SetClock setClock:
                            {
                                // A clock answer is reported back as an `ERROR` end-of-command for
                                // its id, whatever status the device gave.
                                log.Error("SetClock result not managed : " + command.Type.ToString());
                                if (command is ICommandId)
                                {
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult,
                                                                  (byte)EnumSubTypeCommandResult.Labguard_EndCommand,
                                                                  null,
                                                                  new StateCommandLabguard((short)(command as ICommandId).CommandId, StatusCommand.ERROR)));
                                }
                            }
                            break;
                        case TriggerEvent triggerEvent:
                            {
                                log.Debug("Answer TriggerEvent : [" + triggerEvent.EventType.ToString() + "]  " + triggerEvent.StatusCommand.ToString());
                                // The answer's id comes from the cache by transmitter serial; the
                                // device status from the answer becomes the end-of-command status.
                                short? cmnId = commandeCache.GetCommandId(triggerEvent.SerialNumber, EnumSubTypeCommand.LabguardTriggerEvent);
                                if (cmnId != null)
                                {
                                    log.Debug("Cmd : " + cmnId + " => " + triggerEvent.StatusCommand.ToString());
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult,
                                                                  (byte)EnumSubTypeCommandResult.Labguard_EndCommand,
                                                                  null,
                                                                  new StateCommandLabguard((short)cmnId, triggerEvent.StatusCommand)));
                                }
                                else
                                {
                                    log.Error("TriggerEvent : commandId not found for " + triggerEvent.SerialNumber);
                                }
                            }
                            break;
                        case ModeManual modeManual:
                            {
                                log.Debug("ModeManual > " + modeManual.SerialNumber + " > " + modeManual.StatusCommand);
                                // On success the manual measurement output is returned as a
                                // dedicated result; any other status closes the command with that
                                // status and no data.
                                if (modeManual.StatusCommand == StatusCommand.STATUS_SUCCESS)
                                {
                                    var answerModeManual = new GetManualMeasurementResp((short)modeManual.CommandId, GetReceiverSerial(modeManual.SerialNumber), modeManual.SerialNumber, modeManual.OutputCorrected);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetManualMeasurement, null, answerModeManual));
                                }
                                else
                                {
                                    var answerModeManual = new StateCommandLabguard((short)modeManual.CommandId, modeManual.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerModeManual));
                                }
                            }
                            break;
                        case GetCertificate2 getCertificate2:
                            {
                                log.Debug("GetCertificate2 > " + getCertificate2.SerialNumber + " > " + getCertificate2.StatusCommand);
                                // Only a successful answer carries certificate data; any other
                                // status closes the command with the device status.
                                if (getCertificate2.StatusCommand == StatusCommand.STATUS_SUCCESS)
                                {
                                    // Sonde de la voie demandée, connue par l'EventVersion de l'émetteur
                                    byte? channel = channelCache.GetChannel(getCertificate2.SerialNumber, (short)getCertificate2.CommandId);
                                    // When the channel cache has no entry, channel 0 is used; when
                                    // the map has no probe for the key, `probeSerial` stays 0. For
                                    // example, transmitter 1000 with cached channel 3 and an
                                    // earlier `EventVersion` mapping (1000, 3) to 7777 gives probe
                                    // 7777.
                                    probeByChannel.TryGetValue((getCertificate2.SerialNumber, channel ?? 0), out uint probeSerial);
                                    var answerCertificate2 = new GetCertificate2Resp((short)getCertificate2.CommandId, GetReceiverSerial(getCertificate2.SerialNumber), getCertificate2.SerialNumber, probeSerial,
                                        getCertificate2.OutputAdjustage, getCertificate2.OutputCalibration, getCertificate2.OutputCertificateValidity, getCertificate2.OutputCorrectionActivation.Activation);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetCertificate2, null, answerCertificate2));
                                }
                                else
                                {
                                    var answerGetCertificate2 = new StateCommandLabguard((short)getCertificate2.CommandId, getCertificate2.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerGetCertificate2));
                                }
                            }
                            break;
                        case GetCertificate getCertificate:
                            {
                                // Certificate answers of this kind are logged at debug level and
                                // closed as `ERROR`, with no certificate data sent.
                                if (command is ICommandId)
                                {
                                    log.Debug("GetCertificate > " + getCertificate.SerialNumber + " > " + getCertificate.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult,
                                                            (byte)EnumSubTypeCommandResult.Labguard_EndCommand,
                                                            null,
                                                            new StateCommandLabguard((short)(command as ICommandId).CommandId, StatusCommand.ERROR)));
                                }
                            }
                            break;
                        case GetTransmitterConfig getTransmitterConfig:
                            {
                                log.Debug("GetTransmitterConfig > " + getTransmitterConfig.SerialNumber + " > " + getTransmitterConfig.StatusCommand);
                                // Success returns the transmitter configuration under its command
                                // id; any other status becomes an end-of-command with the device
                                // status.
                                if (getTransmitterConfig.StatusCommand == StatusCommand.STATUS_SUCCESS)
                                {
                                    var answerGetTransmitterConfig = new GetTransmitterConfigResp((short)getTransmitterConfig.CommandId, GetReceiverSerial(getTransmitterConfig.SerialNumber), getTransmitterConfig.SerialNumber, getTransmitterConfig.Configuration);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetTransmitterConfig, null, answerGetTransmitterConfig));
                                }
                                else
                                {
                                    var answerGetTransmitterConfig = new StateCommandLabguard((short)getTransmitterConfig.CommandId, getTransmitterConfig.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerGetTransmitterConfig));
                                }
                            }
                            break;
						case GetProbeConfiguration getProbeConfiguration:
							{
								log.Debug("GetProbeConfiguration > " + getProbeConfiguration.SerialNumber + " > " + getProbeConfiguration.StatusCommand);
								if (getProbeConfiguration.StatusCommand == StatusCommand.STATUS_SUCCESS)
								{
									// Success returns the probe configuration, naming the probe by
									// the serial in its factory parameters.
									var answerGetProbeConfiguration = new GetProbeConfigurationResp((short)getProbeConfiguration.CommandId, GetReceiverSerial(getProbeConfiguration.SerialNumber), getProbeConfiguration.SerialNumber, getProbeConfiguration.OutputFactoryParams.SerialNumber, getProbeConfiguration.OutputConfiguration);
									OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetProbeConfiguration, null, answerGetProbeConfiguration));
								}
								else
								{
									var answerGetProbeConfiguration = new StateCommandLabguard((short)getProbeConfiguration.CommandId, getProbeConfiguration.StatusCommand);
									OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerGetProbeConfiguration));
								}
							}
							break;
						case GetReceiverConfig getReceiverConfig:
                            {
                                log.Debug("GetReceiverConfig > " + getReceiverConfig.SerialNumber + " > " + getReceiverConfig.StatusCommand);
                                // Success returns the receiver configuration under its command id;
                                // any other status becomes an end-of-command with that status.
                                if (getReceiverConfig.StatusCommand == StatusCommand.STATUS_SUCCESS)
                                {
                                    var answerGetReceiverConfig = new GetReceiverConfigResp((short)getReceiverConfig.CommandId, GetReceiverSerial(getReceiverConfig.SerialNumber), getReceiverConfig.SerialNumber, getReceiverConfig.Configuration);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetReceiverConfig, null, answerGetReceiverConfig));
                                }
                                else
                                {
                                    var answerGetReceiverConfig = new StateCommandLabguard((short)getReceiverConfig.CommandId, getReceiverConfig.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerGetReceiverConfig));
                                }
                            }
                            break;
                        case GetProbeEvents getProbeEvents:
                            {
                                // Logged as not handled and closed as `ERROR` when the answer
                                // carries a command id.
                                log.Error("GetProbeEvents result not managed : " + command.Type.ToString());
								if (command is ICommandId)
								{
									OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult,
															  (byte)EnumSubTypeCommandResult.Labguard_EndCommand,
															  null,
															  new StateCommandLabguard((short)(command as ICommandId).CommandId, StatusCommand.ERROR)));
								}
                            }
                            break;
                        case GetProbeManufacturingStatus getProbeManufacturingStatus:
                            {
                                // Logged as not handled and closed as `ERROR` when the answer
                                // carries a command id.
                                log.Error("GetProbeManufacturingStatus result not managed : " + command.Type.ToString());
								if (command is ICommandId)
								{
									OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult,
															  (byte)EnumSubTypeCommandResult.Labguard_EndCommand,
															  null,
															  new StateCommandLabguard((short)(command as ICommandId).CommandId, StatusCommand.ERROR)));
								}
                            }
                            break;
                        case GetProductManufacturingStatus getProductManufacturingStatus:
                            {
                                // Logged as not handled and closed as `ERROR` when the answer
                                // carries a command id.
                                log.Error("GetProductManufacturingStatus result not managed : " + command.Type.ToString());
								if (command is ICommandId)
								{
									OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult,
															  (byte)EnumSubTypeCommandResult.Labguard_EndCommand,
															  null,
															  new StateCommandLabguard((short)(command as ICommandId).CommandId, StatusCommand.ERROR)));
								}
                            }
                            break;
                        case GetTransmitterEvent getTransmitterEvent:
                            {
                                // Unlike the other unhandled answers, this one only logs and sends
                                // no end-of-command message.
                                log.Error("GetTransmitterEvent result not managed : " + command.Type.ToString());
                            }
                            break;
                        case SetReceiverConfig setReceiverConfig:
                            {
                                // The set-style answers here (receiver, transmitter and probe
                                // configuration, both certificates, find-receiver, reset-logs)
                                // carry no data back and always close the command with the status
                                // the device returned, success or not.
                                log.Debug("SetReceiverConfig > " + setReceiverConfig.SerialNumber + " > " + setReceiverConfig.StatusCommand);
                                var answerSetReceiverConfig = new StateCommandLabguard((short)setReceiverConfig.CommandId, setReceiverConfig.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerSetReceiverConfig));
                            }
                            break;
                        case SetTransmitterConfig setTransmitterConfig:
                            {
                                log.Debug("SetTransmitterConfig > " + setTransmitterConfig.SerialNumber + " > " + setTransmitterConfig.StatusCommand);
                                var answerSetTransmitterConfig = new StateCommandLabguard((short)setTransmitterConfig.CommandId, setTransmitterConfig.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerSetTransmitterConfig));
                            }
                            break;
                        case SetProbeConfiguration setProbeConfiguration:
                            {
                                log.Debug("SetProbeConfiguration > " + setProbeConfiguration.SerialNumber + " > " + setProbeConfiguration.StatusCommand);
                                var answerSetProbeConfiguration = new StateCommandLabguard((short)setProbeConfiguration.CommandId, setProbeConfiguration.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerSetProbeConfiguration));
                            }
                            break;
                        case SetCalibrationCertificate setCalibrationCertificate:
                            {
                                log.Debug("SetCalibrationCertificate > " + setCalibrationCertificate.SerialNumber + " > " + setCalibrationCertificate.StatusCommand);
                                var answerSetCalibrationCertificate = new StateCommandLabguard((short)setCalibrationCertificate.CommandId, setCalibrationCertificate.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerSetCalibrationCertificate));
                            }
                            break;
                        case SetAdjustageCertificate setAdjustageCertificate:
                            {
                                log.Debug("SetAdjustageCertificate > " + setAdjustageCertificate.SerialNumber + " > " + setAdjustageCertificate.StatusCommand);
                                var answerSetAdjustageCertificate = new StateCommandLabguard((short)setAdjustageCertificate.CommandId, setAdjustageCertificate.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerSetAdjustageCertificate));
                            }
                            break;
                        case SetProbeRelay setProbeRelay:
                            {
                                log.Debug("SetProbeRelay > " + setProbeRelay.SerialNumber + " > " + setProbeRelay.StatusCommand);
                                // On success the whole relay answer is handed to the response,
                                // with the receiver serial added; other statuses close the command
                                // with the device status.
                                if (setProbeRelay.StatusCommand == StatusCommand.STATUS_SUCCESS)
                                {
                                    var answerSetProbeRelay = new SetProbeRelayResp(GetReceiverSerial(setProbeRelay.SerialNumber), setProbeRelay.SerialNumber, setProbeRelay);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_SetProbeRelay, null, answerSetProbeRelay));
                                }
                                else
                                {
                                    var answerSetProbeRelay = new StateCommandLabguard((short)setProbeRelay.CommandId, setProbeRelay.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerSetProbeRelay));
                                }
                            }
                            break;
                        case RequestFindReceiver requestFindReceiver:
                            {
                                log.Debug("RequestFindReceiver > " + requestFindReceiver.SerialNumber + " > " + requestFindReceiver.StatusCommand);
                                var answerRequestFindReceiver = new StateCommandLabguard((short)requestFindReceiver.CommandId, requestFindReceiver.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerRequestFindReceiver));
                            }
                            break;
                        case ResetLogs resetLogs:
                            {
                                log.Debug("ResetLogs > " + resetLogs.SerialNumber + " > " + resetLogs.StatusCommand);
                                var answerResetLogs = new StateCommandLabguard((short)resetLogs.CommandId, resetLogs.StatusCommand);
                                OnMessageToSend?.Invoke(this,
                                    Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerResetLogs));
                            }
                            break;
                        case GetProbeMeasurements getProbeMeasurements:
                            {
                                log.Debug("GetProbeMeasurements > " + getProbeMeasurements.SerialNumber + " > " + getProbeMeasurements.StatusCommand);
                                // The channel is looked up before testing the status because the
                                // measurement payloads must carry the channel that the command
                                // targeted.
                                byte? channel = channelCache.GetChannel(getProbeMeasurements.SerialNumber, (short)getProbeMeasurements.CommandId);
                                // A successful answer whose channel is not in the cache falls to
                                // the else branch, closing the command with its success status but
                                // sending no measurements.
                                if (getProbeMeasurements.StatusCommand == StatusCommand.STATUS_SUCCESS && channel.HasValue)
                                {
                                    log.Debug(" Serial number : " + getProbeMeasurements.SerialNumber + " Channel : " + channel);
                                    foreach (Measurement measurement in getProbeMeasurements.Measurements)
                                    {
                                        log.Debug(string.Format("{0} - {1} ", measurement.Value.ToFloat().ToString(), measurement.Date));
                                    }
                                    // The grouper may split the measurements into several
                                    // payloads; each is sent as a probe-measurement result before
                                    // the command is closed.
                                    var payloadsMeasurements = MessageBuilderUtils.MeasurementsGrouper(getProbeMeasurements, GetReceiverSerial(getProbeMeasurements.SerialNumber), (byte)channel);
                                    //on envoi le Measure
                                    foreach (var byteMeasure in payloadsMeasurements)
                                    {
                                        var messageMeasurement = Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_GetProbeMeasurement, null, byteMeasure);
                                        OnMessageToSend?.Invoke(this, messageMeasurement);
                                    }
                                    // The end-of-command is raised after all measurement messages,
                                    // so in raise order the data precede the closing status.
                                    var answerGetProbeMeasurements = new StateCommandLabguard((short)getProbeMeasurements.CommandId, getProbeMeasurements.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerGetProbeMeasurements));

                                }
                                else
                                {
                                    var answerGetProbeMeasurements = new StateCommandLabguard((short)getProbeMeasurements.CommandId, getProbeMeasurements.StatusCommand);
                                    OnMessageToSend?.Invoke(this,
                                        Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, answerGetProbeMeasurements));
                                }
                            }
                            break;
                        default:
                            {
                                // Any unknown answer is logged, and if it carries a command id the
                                // command is closed as `ERROR` so it does not stay pending.
                                log.Error("Command result not managed : " + command.Type.ToString());
								if (command is ICommandId support1)
									OnMessageToSend?.Invoke(this,
										Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Labguard_EndCommand, null, new StateCommandLabguard((short)support1.CommandId, StatusCommand.ERROR)));
							}
							break;
					}
				});

            }
            catch (System.Exception ex)
            {
                // Only the exception message and stack trace are kept; answers after the failing
                // one in the list are not processed.
                log.Error("Exception in OnAnswersReceived : " + ex.Message);
                log.Error(ex.StackTrace);
            }
           
        }


		/// <summary>
		/// Destination des command d'emetteurs qui on changé de récepteur
		/// </summary>
		/// <param name="serialNumber"></param>
		/// <returns></returns>
		private uint GetReceiverSerial(uint serialNumber)
        {
            // Returns 0 when the transmitter has not been listed by a receiver notification; for
            // example, with only (1000 mapped to 10) in the map, serial 1000 gives 10 and serial
            // 2000 gives 0.
            uint value;
            return receiverByTransmitter.TryGetValue(serialNumber, out value) ? value : 0;
        }
    }
}
