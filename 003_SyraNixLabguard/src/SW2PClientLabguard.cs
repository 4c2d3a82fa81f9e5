/*
 * Turns SW2P command messages from a dispatcher into Labguard3 driver commands for one access
 * point. An SW2PClientAsync delivers each message to Sw2pClient_OnReceived, which keeps only
 * Command messages whose header client id matches accessPointId and hands the subtype and payload
 * bytes to ProcessCommand. Each recognised subtype decodes its request, raises an Ack through
 * OnAckToSend, maps the request fields onto a driver command and, if the serial checks pass,
 * raises OnRequestToSend with it. A few subtypes first record the command id in the shared
 * commandCache or channelCache, keyed by serial, before the command is raised. The constructor
 * wires the receive handler, but nothing is received until StartSw2pClient is called.
 */
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;
using PeldeLin.Binary;
using PeldeLin.Common.Binary.DeviceConfig;
using PeldeLin.Common.Protocol.SW2P;
using PeldeLin.Common.Protocol.SW2P.Payloads.CommandResults;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands;
using PeldeLin.Common.Protocol.SW2P.Payloads.Commands.Labguard;
using PeldeLin.Common.Utils;
using PeldeLin.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lg3CommunicationObjects = Labguard3Driver.Lg3CommunicationObjects.LabguardCommands;

namespace SyraNix.LabguardAccessPoint
{
    class SW2PClientLabguard
    {
        /// <summary>
        /// Dispatcher connection. It is built in the constructor and lives for the whole object;
        /// its OnMessageReceived event is the only entry point for incoming commands.
        /// </summary>
        private readonly SW2PClientAsync sw2pClient;
        /// <summary>
        /// Identity of this access point. It is sent to the dispatcher as four BitConverter bytes
        /// and compared against the id decoded from every incoming header.
        /// </summary>
        private readonly int accessPointId;
        /// <summary>
        /// Cache supplied by the owner. In this class it is written only for LabguardTriggerEvent
        /// and LabguardGetTransmitterStatus, with the serial, the subtype and the short command id.
        /// </summary>
        private readonly CommandCache commandCache;
        /// <summary>
        /// Cache supplied by the owner. In this class it is written only for
        /// LabguardGetProbeMeasurements and LabguardGetCertificate2, with the serial, the channel
        /// and the short command id.
        /// </summary>
        private readonly ChannelCache channelCache;

        /// <summary>
        /// Raised with the built driver command. If nothing is subscribed, the command goes
        /// nowhere, even though its Ack has already been raised.
        /// </summary>
        public event EventHandler<ICommand> OnRequestToSend;
        /// <summary>
        /// Ack and failure results are not sent through sw2pClient here. They are handed to
        /// subscribers of this event as ready-built messages, so a subscriber must do the sending.
        /// </summary>
        public event EventHandler<Message> OnAckToSend;

        /// <summary>
        /// Builds the dispatcher client and attaches the receive handler, but does not connect.
        /// Callers subscribe to the two events and then call StartSw2pClient.
        /// </summary>
        internal SW2PClientLabguard(String _dispatcherAddress, int _dispatcherPort, int _accessPointId, CommandCache commandCache, ChannelCache channelCache)
        {
            string dispatcherAddress = _dispatcherAddress;
            int dispatcherPort = _dispatcherPort;
            accessPointId = _accessPointId;
            this.commandCache = commandCache;
            this.channelCache = channelCache;

            // The client id is the accessPointId in machine byte order. For example, id 5 on a
            // little-endian host becomes bytes 05 00 00 00. IsDestValid decodes it with
            // BitConverter.ToInt32, so both sides use the same order.
            sw2pClient = new SW2PClientAsync(dispatcherAddress, dispatcherPort, BitConverter.GetBytes(_accessPointId), false, EnumClientType.Labguard, true);
            // The handler is attached before Start can run, so no message arrives without it.
            sw2pClient.OnMessageReceived += Sw2pClient_OnReceived;
        }
        /// <summary>
        /// Subscribe to OnRequestToSend and OnAckToSend before calling this. Commands handled
        /// earlier would be acknowledged and forwarded to no one.
        /// </summary>
        public void StartSw2pClient()
        {
            sw2pClient.Start();
        }

        public void Stop()
        {
            sw2pClient.Stop();
        }


        /// <summary>
        /// Passes the message straight to the dispatcher connection, without the destination or
        /// type checks that incoming messages go through.
        /// </summary>
        internal void Send(Message message)
        {
            sw2pClient.Send(message);
        }

        /// <summary>
        /// Builds a CommandResult message of subtype Ack that carries the request's short command
        /// id, and raises it through OnAckToSend. Every recognised command in ProcessCommand calls
        /// this right after decoding, before any validation.
        /// </summary>
        public void AckToSyraNix(short cmdIdShort)
        {
            Logger.Debug("Send Ack for cmd " + cmdIdShort);
            OnAckToSend?.Invoke(this, Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.Ack, null, new Ack(cmdIdShort)));
        }

        /// <summary>
        /// Reports a failed command as EndCommandWithIdShort with result Failure, again through
        /// OnAckToSend. Only the probe-config branch uses it, when the request holds no programs.
        /// </summary>
        private void SendFailure(short cmdIdShort)
        {
            Logger.Debug("Send Failure for cmd " + cmdIdShort);
            OnAckToSend?.Invoke(this, Message.ForDefaultVersion(EnumType.CommandResult, (byte)EnumSubTypeCommandResult.EndCommandWithIdShort, null, new EndCommandWithIdShort(cmdIdShort, EndCommandWithIdShort.EnumResult.Failure)));
        }

        /// <summary>
        /// Message receiving from a Labguard3.0 Access Point
        /// </summary>
        private void Sw2pClient_OnReceived(object clt, Message message)
        {
            // The checks run in this order: payload bytes, destination, then message type. A
            // message that fails any of them is dropped without a log entry or reply.
            if (message.Payload.GetBytes() != null)
            {
                if (IsDestValid(message))
                {
                    if (message.Header.EnumType == EnumType.Command)
                    {
                        // The header's subtype byte is cast straight to EnumSubTypeCommand. Values
                        // with no matching case reach the default branch of ProcessCommand.
                        ProcessCommand((EnumSubTypeCommand)message.Header.SubType, message.Payload.GetBytes());
                    }
                }
            }

        }

        /// <summary>
        /// Returns true only when the header and its ClientIdData are present and the first four
        /// bytes of Id decode to accessPointId. Any other message is treated as meant for another
        /// client.
        /// </summary>
        private bool IsDestValid(Message mes)
        {
            if (mes.Header != null)
                if (mes.Header.ClientIdData != null)
                    if (accessPointId == BitConverter.ToInt32(mes.Header.ClientIdData.Id, 0))
                        return true;
            return false;
        }

        /// <summary>
        /// Each case follows the same sequence: decode the request from payload, acknowledge it,
        /// copy its fields into a driver command, check the serial and raise OnRequestToSend.
        /// CommandId widens the short id to uint; in an unchecked context a negative id
        /// sign-extends, so -1 becomes 4294967295. Because the Ack goes out first, a request that
        /// later fails validation is still acknowledged, and it is only logged.
        /// </summary>
        public void ProcessCommand(EnumSubTypeCommand subType, byte[] payload)
        {
            Logger.Debug("Command received : " + subType);
            switch (subType)
            {
                case EnumSubTypeCommand.LabguardTriggerEvent:
                    {
                        TriggerEventReq triggerEvtCmd = new TriggerEventReq(payload);
                        AckToSyraNix(triggerEvtCmd.CommandIdShort);

                        Logger.Debug("Event type : " + triggerEvtCmd.EventType.Value);
                        TriggerEvent triggerEvent = new TriggerEvent()
                        {
                            CommandId = (uint)triggerEvtCmd.CommandIdShort,
                            SerialNumber = triggerEvtCmd.SerialNumber.Value,
                            SerialNumberOfProduct = triggerEvtCmd.SerialNumberOfProduct.Value,
                            EventType = triggerEvtCmd.EventType.Value
                        };

                        // Both serial numbers must be non-zero. A request with either one at zero
                        // is logged and never forwarded or cached.
                        if (triggerEvent.SerialNumber != 0 && triggerEvent.SerialNumberOfProduct != 0)
                        {
                            // The cache entry is written before the event is raised. A subscriber
                            // that produces a reply synchronously can therefore already find the
                            // command id by serial.
                            commandCache.AddCommand(triggerEvent.SerialNumber, EnumSubTypeCommand.LabguardTriggerEvent, triggerEvtCmd.CommandIdShort);
                            OnRequestToSend?.Invoke(this, triggerEvent);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardTriggerEvent : serial=" + triggerEvent.SerialNumber + ",serialNumberOfProduct=" + triggerEvent.SerialNumberOfProduct);
                        }

                        break;
                    }
                case EnumSubTypeCommand.LabguardSetProbeConfig:
                    {
                        SetProbeConfigReq confReq = new SetProbeConfigReq(payload);
                        // The probe configuration block supplies all the InputConfiguration fields
                        // and the program list used below.
                        BinLabguardProbeConfig labProbeConf = confReq.LabguardProbeConfig;

                        AckToSyraNix(confReq.CommandIdShort);
                        // Float fields are copied through Lg3Float, while integer and enum-like
                        // fields use Value and text fields use LabelString.
                        SetProbeConfiguration cmd = new SetProbeConfiguration()
                        {
                            CommandId = (uint)confReq.CommandIdShort,
                            SerialNumber = confReq.SerialNumber.Value,
                            InputChannel = confReq.Channel.Value,
                            InputConfiguration = new Labguard3Driver.Lg3CommunicationObjects.CustomTypes.ProbeConfiguration
                            {
                                AlarmRecall = labProbeConf.AlarmRecall.Value,
                                AnalogHighReference = labProbeConf.AnalogHighReference.Lg3Float,
                                AnalogHighValue = labProbeConf.AnalogHighValue.Lg3Float,
                                AnalogLowReference = labProbeConf.AnalogLowReference.Lg3Float,
                                AnalogLowValue = labProbeConf.AnalogLowValue.Lg3Float,
                                Average = labProbeConf.Average.Value,
                                CustomUncertainty = labProbeConf.CustomUncertainty.Lg3Float,
                                StandardUncertainty = labProbeConf.StandardUncertainty.Lg3Float,
                                UncertaintyMethod = labProbeConf.UncertaintyMethod.Value,
                                CycleF0t = labProbeConf.CycleF0t.Lg3Float,
                                CycleF0z = labProbeConf.CycleF0z.Value,
                                CycleThldStop = labProbeConf.CycleThldStop.Lg3Float,
                                Digit = labProbeConf.Digit.Value,
                                Location = labProbeConf.Location.LabelString,
                                MathOperator = labProbeConf.MathOperator.Value,
                                MemoryRotation = labProbeConf.MemoryRotation.Value,
                                Name = labProbeConf.Name.LabelString,
                                Unit = labProbeConf.Unit.LabelString,
                                Planning = labProbeConf.Planning.Value,
                            }
                        };

                        // The per-program settings travel as a list, and each item carries its own
                        // Index.
                        List<BinLbgProgram> programs = labProbeConf.Programs.Items;

                        // With no programs there is nothing to fill the three slots from. The
                        // request is answered with Failure after its Ack, and break leaves the
                        // switch without raising a command.
                        if (programs.Count == 0)
                        {
                            Logger.Error("Invalid LabguardSetProbeConfig : serial=" + cmd.SerialNumber);
                            SendFailure(confReq.CommandIdShort);
                            break;
                        }
                        // Always fills slots 0, 1 and 2. A slot whose index is missing from the
                        // list gets a copy of the list's first item, in list order rather than
                        // lowest index. For example, a list ordered [index 2, index 0] fills slot
                        // 1 from the index 2 program. If two items share an index, the earlier one
                        // wins, and items with other indices serve only as that fallback.
                        for (int i = 0; i < 3; i++)
                        {
                            BinLbgProgram program = programs.FirstOrDefault(p => p.Index.Value == i);
                            if (program == null)
                            {
                                cmd.InputConfiguration.Program[i] = BuildProgram(programs.First());
                            }
                            else
                            {
                                cmd.InputConfiguration.Program[i] = BuildProgram(program);
                            }
                        }

                        // The serial is checked only after the programs are built. A zero serial
                        // is logged, with no Failure result, unlike the empty-program case.
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardSetProbeConfig : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardSetTransmitterConfig:
                    {
                        SetTransmitterConfigReq confReq = new SetTransmitterConfigReq(payload);
                        BinLabguardTransmitterConfig labTransConfig = confReq.TransmitterConfig;

                        AckToSyraNix(confReq.CommandIdShort);
                        // Transmitter fields are copied one to one. Name comes from NameString
                        // here, whereas the probe and receiver names use LabelString.
                        SetTransmitterConfig cmd = new SetTransmitterConfig()
                        {
                            CommandId = (uint)confReq.CommandIdShort,
                            SerialNumber = confReq.SerialNumber.Value,
                            InputConfiguration = new Labguard3Driver.Lg3CommunicationObjects.CustomTypes.TransmitterConfiguration()
                            {
                                Mode = labTransConfig.Mode.Value,
                                AlarmLedHeadupEnable = labTransConfig.AlarmLedHeadupEnable.Value,
                                AlarmRelayMask = labTransConfig.AlarmRelayMask.Value,
                                AlarmReloadInterval = labTransConfig.AlarmReloadInterval.Value,
                                AutoPairingThreshold = labTransConfig.AutoPairingThreshold.Value,
                                AutoPairingTimeout = labTransConfig.AutoPairingTimeout.Value,
                                ModePrevious = labTransConfig.ModePrevious.Value,
                                Name = labTransConfig.Name.NameString,
                                PermanentLedBacklight = labTransConfig.PermanentLedBacklight.Value,
                                PowerAlarmEnable = labTransConfig.PowerAlarmEnable.Value,
                                PowerSwitchEnable = labTransConfig.PowerSwitchEnable.Value,
                                RadioAlwaysKeepAlive = labTransConfig.RadioAlwaysKeepAlive.Value,
                                SpontaneousAttempt = labTransConfig.SpontaneousAttempt.Value,
                                SpontaneousNoAnswerAttempt = labTransConfig.SpontaneousNoAnswerAttempt.Value,
                                SpontaneousSendEventsOnUsb = labTransConfig.SpontaneousSendEventsOnUsb.Value,
                                SpontaneousTransmissionAlarmMask = labTransConfig.SpontaneousTransmissionAlarmMask.Value,
                                SpontaneousTransmissionPeriod = labTransConfig.SpontaneousTransmissionPeriod.Value,
                                StandbyEnable = labTransConfig.StandbyEnable.Value,
                                WakeupDelay = labTransConfig.WakeupDelay.Value
                            }
                        };


                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardSetTransmitterConfig : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardSetReceiverConfig:
                    {
                        SetReceiverConfigReq confReq = new SetReceiverConfigReq(payload);
                        BinLabguardReceiverConfig labRecConfig = confReq.ReceiverConfig;

                        AckToSyraNix(confReq.CommandIdShort);
                        // The receiver's Configuration value is stored as ConfigurationMask. The
                        // other fields keep their names.
                        SetReceiverConfig cmd = new SetReceiverConfig()
                        {
                            CommandId = (uint)confReq.CommandIdShort,
                            SerialNumber = confReq.SerialNumber.Value,
                            InputConfiguration = new Labguard3Driver.Lg3CommunicationObjects.CustomTypes.ReceiverConfiguration()
                            {
                                AlarmLedMask = labRecConfig.AlarmLedMask.Value,
                                AlarmRelayMask = labRecConfig.AlarmRelayMask.Value,
                                ConfigurationMask = labRecConfig.Configuration.Value,
                                Mode = labRecConfig.Mode.Value,
                                Name = labRecConfig.Name.LabelString,
                                NoAnswerAttempt = labRecConfig.NoAnswerAttempt.Value
                            }
                        };


                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardSetReceiverConfig : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardSetCalibrationCertificate:
                    {
                        SetCalibrationCertificateReq confReq = new SetCalibrationCertificateReq(payload);
                        AckToSyraNix(confReq.CommandIdShort);
                        // Builds the certificate from the request's Calibration block and its
                        // validity settings, for the given channel.
                        SetCalibrationCertificate cmd = new SetCalibrationCertificate()
                        {
                            CommandId = (uint)confReq.CommandIdShort,
                            SerialNumber = confReq.SerialNumber.Value,
                            InputChannel = confReq.Channel.Value,
                            InputCertificate = new CalibrationCertificate()
                            {
                                Date = confReq.Calibration.Date.DateTime,
                                Number = confReq.Calibration.Number.CertificateNumberString,
                                Error = confReq.Calibration.Error.Lg3Float,
                                Uncertainty = confReq.Calibration.Uncertainty.Lg3Float,
                                Producer = confReq.Calibration.Producer.Value
                            },
                            InputCertificateValidity = new CertificateValidity()
                            {
                                DateEndDays = (byte)confReq.CertificateValidity.DateEndDays,
                                ValidityPeriod = (byte)confReq.CertificateValidity.ValidityPeriod
                            }
                        };


                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardSetCalibrationCertificate : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardSetAjustageCertificate:
                    {
                        SetAdjustageCertificateReq confReq = new SetAdjustageCertificateReq(payload);
                        AckToSyraNix(confReq.CommandIdShort);
                        // Same shape as the calibration certificate, plus three extended-precision
                        // coefficients and a correction activation flag. The serial here is
                        // converted from confReq.SerialNumber itself rather than its Value.
                        SetAdjustageCertificate cmd = new SetAdjustageCertificate()
                        {
                            CommandId = (uint)confReq.CommandIdShort,
                            SerialNumber = (uint)confReq.SerialNumber,
                            InputChannel = confReq.Channel.Value,
                            InputCertificateValidity = new CertificateValidity()
                            {
                                DateEndDays = (byte)confReq.CertificateValidity.DateEndDays,
                                ValidityPeriod = (byte)confReq.CertificateValidity.ValidityPeriod
                            },
                            InputCertificate = new AdjustageCertificate()
                            {
                                Date = confReq.Calibration.Date.DateTime,
                                Error = confReq.Calibration.Error.Lg3Float,
                                Number = confReq.Calibration.Number.CertificateNumberString,
                                Producer = confReq.Calibration.Producer.Value,
                                Uncertainty = confReq.Calibration.Uncertainty.Lg3Float,
                                Coefficient0 = confReq.Calibration.Coefficient0.Lg3ExtendedFloat,
                                Coefficient1 = confReq.Calibration.Coefficient1.Lg3ExtendedFloat,
                                Coefficient2 = confReq.Calibration.Coefficient2.Lg3ExtendedFloat
                            },
                            InputCorrectionActivation = new CorrectionActivation()
                            {
                                Activation = confReq.CorrectionActivation.Value
                            }
                        };



                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardSetAdjustageCertificate : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardSetProbeRelay:
                    {
                        SetProbeRelayReq cmdReq = new SetProbeRelayReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        // The relay state comes from the request's DryContactState, and the target
                        // input from Channel.
                        SetProbeRelay cmd = new SetProbeRelay()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value,
                            InputValue = cmdReq.DryContactState.State.Value,
                            InputChannel = cmdReq.Channel.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardSetProbeRelay : serial=" + cmdReq.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetTransmitterConfig:
                    {
                        GetTransmitterConfigReq cmdReq = new GetTransmitterConfigReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        GetTransmitterConfig cmd = new GetTransmitterConfig()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetTransmitterConfig : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetReceiverConfig:
                    {
                        GetReceiverConfigReq cmdReq = new GetReceiverConfigReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        GetReceiverConfig cmd = new GetReceiverConfig()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetReceiverConfig : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetVersion:
                    {
                        GetVersionReq cmdReq = new GetVersionReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        GetVersion cmd = new GetVersion()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetVersion : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetTransmitterStatus:
                    {
                        // The status request payload is decoded with the same
                        // GetTransmitterConfigReq layout as the config request.
                        GetTransmitterConfigReq cmdReq = new GetTransmitterConfigReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        GetTransmitterStatus cmd = new GetTransmitterStatus()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            // As with trigger events, the command id is cached by serial before
                            // the command is raised.
                            commandCache.AddCommand(cmd.SerialNumber, EnumSubTypeCommand.LabguardGetTransmitterStatus, cmdReq.CommandIdShort);
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetTransmitterStatus : serial=" + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetProbeConfig:
                    {
                        GetProbeConfigReq cmdReq = new GetProbeConfigReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        GetProbeConfiguration cmd = new GetProbeConfiguration()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value,
                            InputChannel = cmdReq.Channel.Value
                        };
                        // The channel must be non-zero as well as the serial, so a request for
                        // channel 0 is logged and not forwarded.
                        if (cmd.SerialNumber != 0 && cmd.InputChannel != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetProbeConfig : serial=" + cmd.SerialNumber + ",channel=" + cmd.InputChannel);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetManualMeasurement:
                    {
                        GetManualMeasurementReq cmdReq = new GetManualMeasurementReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        // A manual measurement request is forwarded as a ModeManual command. It
                        // uses the same non-zero serial and channel checks as the probe-config
                        // read.
                        ModeManual cmd = new ModeManual()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value,
                            InputChannel = cmdReq.Channel.Value
                        };
                        if (cmd.SerialNumber != 0 && cmd.InputChannel != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetProbeConfig : serial=" + cmd.SerialNumber + ",channel=" + cmd.InputChannel);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardRequestFindReceiver:
                    {
                        RequestFindReceiverReq cmdReq = new RequestFindReceiverReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        RequestFindReceiver cmd = new RequestFindReceiver()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardRequestFindReceiver : serial = " + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardResetLogs:
                    {
                        ResetLogsReq cmdReq = new ResetLogsReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        ResetLogs cmd = new ResetLogs()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value,
                            InputChannel = cmdReq.Channel.Value,
                            InputLogType = cmdReq.LogType.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardResetLogs : serial = " + cmd.SerialNumber);
                        }
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetProbeMeasurements:
                    {
                        GetProbeMeasurementReq cmdReq = new GetProbeMeasurementReq(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        // Always asks the driver for corrected measurements. StartIndex and
                        // NbMeasures become Start and Last.
                        GetProbeMeasurements cmd = new GetProbeMeasurements()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = cmdReq.SerialNumber.Value,
                            InputChannel = cmdReq.Channel.Value,
                            Start = cmdReq.StartIndex.Value,
                            Last = cmdReq.NbMeasures.Value,
                            RequestType = MeasurementRequestType.CORRECTED
                        };
                        // This case has no serial check. The channel is cached and the command
                        // raised even when the serial is zero.
                        channelCache.AddChannel((uint)cmdReq.SerialNumber, cmdReq.Channel.Value, cmdReq.CommandIdShort);
                        OnRequestToSend?.Invoke(this, cmd);
                        break;
                    }
                case EnumSubTypeCommand.LabguardGetCertificate2:
                    {
                        GetCertificate2Req cmdReq = new GetCertificate2Req(payload);
                        AckToSyraNix(cmdReq.CommandIdShort);
                        // The channel is cached before the serial check. A zero-serial request is
                        // therefore recorded, even though it is then only logged.
                        channelCache.AddChannel((uint)cmdReq.SerialNumber, cmdReq.Channel.Value, cmdReq.CommandIdShort);
                        GetCertificate2 cmd = new GetCertificate2()
                        {
                            CommandId = (uint)cmdReq.CommandIdShort,
                            SerialNumber = (uint)cmdReq.SerialNumber,
                            InputChannel = cmdReq.Channel.Value
                        };
                        if (cmd.SerialNumber != 0)
                        {
                            OnRequestToSend?.Invoke(this, cmd);
                        }
                        else
                        {
                            Logger.Error("Invalid LabguardGetCertificat2 : serial = " + cmd.SerialNumber);
                        }
                        break;
                    }
                // Unknown subtypes are logged and get no Ack or failure result.
                default:
                    {
                        Logger.Error("Command type unknown");
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps one decoded program onto the driver type. The delays take their measure counts from
        /// the NbMeasures fields, and the delayed thresholds come from the WithTempo fields.
        /// </summary>
        private ProbeProgram BuildProgram(BinLbgProgram program)
        {
            return new ProbeProgram()
            {
                AlarmEnable = program.AlarmEnable.Value,
                CyclePhase = program.CyclePhase.Value,
                CycleThldStart = program.CycleThldStart.Lg3Float,
                CycleTimeLimit = program.CycleTimeLimit.Value,
                FrequencyRead = program.FrequencyRead.Value,
                FrequencySave = program.FrequencySave.Value,
                HighThreshold = program.HighThreshold.Lg3Float,
                HighDelay = program.HighDelayNbMeasures.Value,
                HighThresholdDelayed = program.HighThresholdWithTempo.Lg3Float,
                LowThreshold = program.LowThreshold.Lg3Float,
                LowDelay = program.LowDelayNbMeasures.Value,
                LowThresholdDelayed = program.LowThresholdWithTempo.Lg3Float,
                SetValue = program.SetValue.Lg3Float
            };
        }
    }
}
