/*
 * Reads the local ModelLabguard database and pushes its contents to a remote service as JSON
 * models, one category per request, all going through the single syraNixRequest object: groups as
 * batches, devices and probes, measuring points, users, and then the measures and events of each
 * point. InitSyraNixUrl must run before any sending method, because it is the only place
 * syraNixRequest is created, and SetAuthInfo must run before Login. Several steps need lists of
 * Ids that pair a local key (IdTableLabguard) with a remote one (IdSyraNix). Points need batch and
 * measuring-system pairs, users need batch pairs, and point data needs measuring-point pairs, so
 * those remote ids must exist before these steps run. Each database read opens its own short-lived
 * context, and the class can also test database access and edit the local PostgreSQL pg_hba.conf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeLin.Common;
using PeldeLin.Common.Utils;
using PeldeLin.Common.Models.LabguardImport;
using System.IO;
using Newtonsoft.Json;
using DataLayer;
using DataLayer.Enums;
using PeldeLin.Common.Enums;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using System.Xml;
using System.Text.RegularExpressions;
using PeldeLin.Labguard.Installer.Results;
using System.Configuration;

namespace PeldeLin.Labguard.Installer
{
    /// <summary>
    /// Holds the connection settings and credentials shared by the sending methods below. It is
    /// sealed and internal, so every instance is built through the internal constructor and starts
    /// with the cloud defaults.
    /// </summary>
    internal sealed class InstallerUtils
    {
        /// <summary>
        /// Credentials that Login hands to SendLogin; they are set only through SetAuthInfo, so
        /// they are null until that method has run.
        /// </summary>
        public string SyraNixLogin { get; private set; }
        public string SyraNixPwd { get; private set; }
        public string SyraNixDomain { get; private set; }

        /// <summary>
        /// Set only through SetBaseFolder.
        /// </summary>
        public DirectoryInfo BaseFolder { get; private set; }

        /// <summary>
        /// Start at the cloud constants from the constructor and are replaced together by
        /// InitDispatcher. The port is kept as a string exactly as it was given, with no parsing or
        /// range check.
        /// </summary>
        public string DispatcherAddress { get; private set; }
        public string DispatcherPort { get; private set; }

        /// <summary>
        /// Base address passed to the SyraNixRequest constructor inside InitSyraNixUrl; the request
        /// object receives the value current at that moment.
        /// </summary>
        public string MySirusBaseURL { get; private set; }
        public bool IsCloud { get; private set; }

        /// <summary>
        /// Cloud defaults applied by the constructor, so a fresh instance is in cloud mode until
        /// InitSyraNixUrl or InitDispatcher change it.
        /// </summary>
        internal const string UrlSyraNixCloud = "https://www.portal.example";
        internal const string DispatcherAddressCloud = "device.portal.example";
        internal const string DispatcherPortCloud = "13251";
        /// <summary>
        /// Largest number of measures put into one MeasuringPointData request by
        /// ManageMeasuringPointData.
        /// </summary>
        private const int NbMeasuremMaxPerQuery = 100000;
        /// <summary>
        /// Created only in InitSyraNixUrl, and every Send and SendLogin call goes through it, so
        /// calling any sending method earlier throws NullReferenceException.
        /// </summary>
        private SyraNixRequest syraNixRequest;

        /// <summary>
        /// Mode taken from the TypeAction values declared at the end of the class; it is set by
        /// internal callers.
        /// </summary>
        public TypeAction Action { get; internal set; }

        /// <summary>
        /// Starts in cloud mode, with the cloud base URL and the cloud dispatcher address and port.
        /// </summary>
        internal InstallerUtils()
        {
            IsCloud = true;
            MySirusBaseURL = UrlSyraNixCloud;
            DispatcherAddress = DispatcherAddressCloud;
            DispatcherPort = DispatcherPortCloud;
        }

        /// <summary>
        /// With isCloud true the argument is ignored and MySirusBaseURL keeps its current value.
        /// That is the cloud constant unless an earlier call with isCloud false replaced it. With
        /// isCloud false the given URL is used as it stands, with no null or format check.
        /// </summary>
        internal void InitSyraNixUrl(bool isCloud, string mySirusBaseURL)
        {
            IsCloud = isCloud;
            if (!isCloud)
                MySirusBaseURL = mySirusBaseURL;
            // Builds a new request object on each call, replacing any previous one, so this must
            // be called again after the URL changes.
            syraNixRequest = new SyraNixRequest(MySirusBaseURL);
        }

        internal void SetBaseFolder(DirectoryInfo baseDirectorySyraNix) => this.BaseFolder = baseDirectorySyraNix;

        /// <summary>
        /// Overwrites both cloud defaults at once; the values are stored without validation.
        /// </summary>
        internal void InitDispatcher(string ip, string port)
        {
            this.DispatcherAddress = ip;
            this.DispatcherPort = port;
        }
        /// <summary>
        /// Sends the credentials stored by SetAuthInfo; before that call all three values are null.
        /// </summary>
        internal SyraNixResult<string> Login()
        {
            return syraNixRequest.SendLogin(SyraNixLogin, SyraNixPwd, SyraNixDomain);
        }

        /// <summary>
        /// Asks the remote service for the access points that match this computer's name, as
        /// reported by Environment.MachineName.
        /// </summary>
        internal SyraNixResult<List<AccessPointInfo>> InitAccessPoint()
        {
            return syraNixRequest.Send<List<AccessPointInfo>>("AccessPoint", Environment.MachineName, false);
        }

        /// <summary>
        /// Registers a new access point named after the machine with " (2)" appended, so that for
        /// example LAB-PC becomes "LAB-PC (2)" and differs from an existing access point that
        /// carries the plain machine name.
        /// </summary>
        internal SyraNixResult<AccessPointInfo> ForceNewAccessPoint()
        {
            return syraNixRequest.Send<AccessPointInfo>("AccessPointNew", Environment.MachineName + " (2)", false);
        }

        /// <summary>
        /// Sends every local group as a Batch carrying its id_group as the local key and its name,
        /// in a single request.
        /// </summary>
        internal SyraNixResult<DefaultResult> ManageGroups()
        {
            List<PeldeLin.Common.Models.LabguardImport.Batch> jsonBatches;
            // ToList runs the query inside the using block, so the rows are loaded before the
            // context is disposed.
            using (ModelLabguard context = new ModelLabguard())
            {
                jsonBatches = context.groups.Select(b => new PeldeLin.Common.Models.LabguardImport.Batch() { IdTableLabguard = b.id_group, Name = b.name }).ToList();
            }
            return syraNixRequest.Send<DefaultResult>("Batches", jsonBatches, false);
        }

        /// <summary>
        /// Classifies each local device row as a probe, a device, or something that is not
        /// exported, then sends both lists in one DevicesAndProbes request tagged with
        /// accessPointId. Product codes come first from the stored product code table and otherwise
        /// from the device type. Configuration JSON and certificates come from lg3_configs, matched
        /// on serial number.
        /// </summary>
        internal SyraNixResult<DefaultResult> ManageDevicesAndProbes(int accessPointId)
        {
            Logger.Debug("______________________________");
            Logger.Debug(" DEVICES");
            List<Device> jsonDevices = new List<Device>();
            List<Probe> jsonProbes = new List<Probe>();
            using (ModelLabguard context = new ModelLabguard())
            {
                // Product codes, connexions and devices are each loaded into memory once, so the
                // per-device lookups below scan lists instead of querying. lg3_configs is the
                // exception: it is queried once for each exported probe, transmitter or modem.
                var productCodes = context.lg3_devices_product_codes.ToList();
                var childConnexions = context.device_connexions.ToList();
                var devicesDB = context.devices.ToList();
                foreach (var deviceDB in devicesDB)
                {
                    // Only types from 28000 to 28150 inclusive are exported. A null type, or a
                    // type such as 27999 or 28151, is skipped before any lookup.
                    if (!deviceDB.type.HasValue)
                        continue;
                    if (deviceDB.type.Value < 28000 || deviceDB.type.Value > 28150)
                        continue;
                    var deviceType = (EnumLabguardDeviceType)deviceDB.type.Value;
                    var productCode = ProductCode.UNKNOWN;
                    // A product code row whose device_identifier equals the serial number wins.
                    // The switch below is only a fallback, and device types it does not list keep
                    // ProductCode.UNKNOWN.
                    var productCodeDB = productCodes.FirstOrDefault(pc => pc.device_identifier == deviceDB.serial_number);
                    if (productCodeDB != null)
                        productCode = (ProductCode)productCodeDB.product_code;
                    else
                        switch (deviceType)
                        {
                            // Receivers in both IP and RS232 variants, with or without the 868MHz
                            // suffix, all fall back to RECEIVER.
                            case EnumLabguardDeviceType.ReceiverLabguard3_IP:
                            case EnumLabguardDeviceType.ReceiverLabguard3_868MHz_IP:
                            case EnumLabguardDeviceType.ReceiverLabguard3_RS232:
                            case EnumLabguardDeviceType.ReceiverLabguard3_868MHz_RS232:
                                productCode = ProductCode.RECEIVER;
                                break;
                            case EnumLabguardDeviceType.TransmitterLabguard3Radio_868MHz_4:
                            case EnumLabguardDeviceType.TransmitterLabguard3Radio_RS232:
                                productCode = ProductCode.TRANSMITTER_RADIO;
                                break;
                            case EnumLabguardDeviceType.TransmitterLabguard3Mobiguard_868MHz:
                            case EnumLabguardDeviceType.TransmitterLabguard3Mobiguard_RS232:
                                productCode = ProductCode.TOMGUARD_TEMPERATURE;
                                break;
                            case EnumLabguardDeviceType.TransmitterLabguard3Mobiguard_Humidity_868MHz:
                            case EnumLabguardDeviceType.TransmitterLabguard3Mobiguard_Humidity_RS232:
                                productCode = ProductCode.TOMGUARD_TEMPERATURE_HUMIDITY;
                                break;
                            case EnumLabguardDeviceType.TransmitterLabguard3Ethernet_4:
                            case EnumLabguardDeviceType.TransmitterLabguard3Ethernet_RS232:
                                productCode = ProductCode.TRANSMITTER_ETHERNET;
                                break;
                            case EnumLabguardDeviceType.TransmitterLabguard3Petri:
                                productCode = ProductCode.TRANSMITTER_PETRI;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3Temperature_LC:
                                productCode = ProductCode.TEMPERATURE_LC;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3DifferentialPressure:
                                productCode = ProductCode.DIFF_PRESSURE;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3DryContactOut:
                                productCode = ProductCode.DRY_CONTACT_OUT;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3Pt100_3wires:
                                productCode = ProductCode.PT100_3WIRES;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3Voltage:
                                productCode = ProductCode.VOLTAGE;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3Current:
                                productCode = ProductCode.CURRENT;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3ThermoCoupleK:
                                productCode = ProductCode.THERMOCOUPLE_K;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3SpiPt100_3wires:
                                productCode = ProductCode.SPI_PT100_3WIRES;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3DryContactIn:
                                productCode = ProductCode.DRY_CONTACT_IN;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3SpiPt100_4wires:
                                productCode = ProductCode.SPI_PT100_4WIRES;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3Humidity_LC:
                                productCode = ProductCode.HUMIDITY_LC;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3HumidityTemperature_LC:
                                productCode = ProductCode.HUMIDITY_TEMP_LC;
                                break;
                            // The Mobiguard temperature and humidity sensors reuse the LC product
                            // codes of the plain sensors.
                            case EnumLabguardDeviceType.SensorLabguard3MobiguardTemperature:
                                productCode = ProductCode.TEMPERATURE_LC;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3MobiguardHumidity:
                                productCode = ProductCode.HUMIDITY_LC;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3VaisalaTemperature:
                                productCode = ProductCode.VAISA_TEMP;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3VaisalaHumidity:
                                productCode = ProductCode.VAISA_HUMIDITY;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3ThermoCoupleT:
                                productCode = ProductCode.THERMOCOUPLE_T;
                                break;
                            case EnumLabguardDeviceType.SensorLabguard3Pt100_MC:
                                productCode = ProductCode.PT100_MC;
                                break;
                        }
                    // The first id column that is set decides the category, checked in this order:
                    // a sensor becomes a probe, an acquisition station is dropped, a transmitter
                    // or a modem becomes a device, and a relay is only logged. Each branch ends
                    // with continue, so a row lands in at most one list.
                    if (deviceDB.id_sensor != null)
                    {
                        Probe probe = new Probe()
                        {
                            IdTableLabguard = deviceDB.id_device,
                            Name = deviceDB.name,
                            SerialNumber = deviceDB.serial_number,
                            ProductCode = productCode
                        };
                        jsonProbes.Add(probe);

                        // The first connexion whose child is this probe gives the parent device
                        // id. Without such a connexion, DeviceIdTableLabguard stays unset.
                        var connexion = childConnexions.FirstOrDefault(c => c.id_device_child == probe.IdTableLabguard);
                        if (connexion != null)
                            probe.DeviceIdTableLabguard = connexion.id_device_parent;

                        // Configs are sorted oldest first so that each later row overwrites the
                        // earlier value of the same kind. The probe therefore keeps the newest
                        // ProbeConfiguration, and for each certificate kind the one from the
                        // latest row whose certificate date is in 2020 or later.
                        var configs = context.lg3_configs.Where(c => c.device_identifier == deviceDB.serial_number).OrderBy(c => c.date_config).ToList();
                        foreach (var configDB in configs)
                        {
                            switch (configDB.command_type)
                            {
                                case "ProbeConfiguration":
                                    probe.ProbeConfigurationJson = configDB.json_command;
                                    break;
                                case "CalibrationCertificate":
                                    try
                                    {
                                        // A JSON error is caught and logged without stopping the
                                        // loop, and the probe keeps any certificate it already
                                        // had. A certificate that parses but is dated before 2020,
                                        // for example 2019-12-31, is discarded.
                                        Probe.CalibrationCertificate cert = JsonConvert.DeserializeObject<Probe.CalibrationCertificate>(configDB.json_command, new DecimalNullableConverter());
                                        if (cert.Date.Year >= 2020)
                                            probe.CalibCertificate = cert;
                                    }
                                    catch (Exception)
                                    {
                                        Logger.Debug("Impossible de lire de certificat de " + deviceDB.serial_number);
                                    }
                                    break;
                                case "AdjustageCertificate":
                                    try
                                    {
                                        // Follows the same rules as the calibration certificate:
                                        // dated 2020 or later, later config rows win, and parse
                                        // errors are only logged.
                                        Probe.AdjustageCertificate cert = JsonConvert.DeserializeObject<Probe.AdjustageCertificate>(configDB.json_command, new DecimalNullableConverter());
                                        if (cert.Date.Year >= 2020)
                                            probe.AdjustCertificate = cert;
                                    }
                                    catch (Exception)
                                    {
                                        Logger.Debug("Impossible de lire de certificat de " + deviceDB.serial_number);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        continue;
                    }

                    // Acquisition stations are neither probes nor devices and are not sent at all.
                    if (deviceDB.id_acq_station != null)
                    {
                        Logger.Debug("C'est une acqStation. On n'en fait rien");
                        continue;
                    }

                    // The device is built before the branches below, but only the transmitter and
                    // modem branches add it to the list. Relay rows and unclassified rows discard
                    // it.
                    Device device = new Device()
                    {
                        IdTableLabguard = deviceDB.id_device,
                        Name = deviceDB.name,
                        SerialNumber = deviceDB.serial_number,
                        ProductCode = productCode,
                        Version = deviceDB.firmware
                    };
                    if (deviceDB.id_transmitter != null)
                    {
                        // Ethernet transmitters get no RelayKeyLabguard. Any other transmitter
                        // takes the parent of its first connexion as its relay key, if such a
                        // connexion exists.
                        if (deviceType != EnumLabguardDeviceType.TransmitterLabguard3Ethernet_4 && deviceType != EnumLabguardDeviceType.TransmitterLabguard3Ethernet_RS232)
                        {
                            var connexion = childConnexions.FirstOrDefault(c => c.id_device_child == deviceDB.id_device);
                            if (connexion != null)
                                device.RelayKeyLabguard = connexion.id_device_parent;
                        }
                        jsonDevices.Add(device);
                        // This query, unlike the probe and modem ones, has no OrderBy. When
                        // several TransmitterConfiguration rows exist, the one kept is the last in
                        // the order the database returns.
                        var configs = context.lg3_configs.Where(c => c.device_identifier == deviceDB.serial_number).ToList();
                        foreach (var configDB in configs)
                        {
                            if (configDB.command_type == "TransmitterConfiguration")
                                device.DeviceConfigJson = configDB.json_command;
                        }
                        continue;
                    }
                    if (deviceDB.id_modem != null)
                    {
                        // Only the non-868MHz receivers (IP and RS232) are skipped here. The
                        // 868MHz receivers and any other modem-linked device are exported as
                        // devices.
                        switch (deviceType)
                        {
                            case EnumLabguardDeviceType.ReceiverLabguard3_IP:
                            case EnumLabguardDeviceType.ReceiverLabguard3_RS232:
                                continue;
                        }
                        jsonDevices.Add(device);
                        // Sorted by date_config so that the newest ReceiverConfiguration ends up
                        // in DeviceConfigJson.
                        var configs = context.lg3_configs.Where(c => c.device_identifier == deviceDB.serial_number).OrderBy(c => c.date_config).ToList();
                        foreach (var configDB in configs)
                        {
                            if (configDB.command_type == "ReceiverConfiguration")
                                device.DeviceConfigJson = configDB.json_command;
                        }
                        continue;
                    }
                    if (deviceDB.id_relay != null)
                    {
                        // Relays are looked up only to log their activated and inverted flags;
                        // nothing is sent for them.
                        var relayDB = context.relays.FirstOrDefault(m => m.id_relay == deviceDB.id_relay.Value);
                        if (relayDB != null)
                        {
                            Logger.Debug("\t c'est un relay : " + (relayDB.activated).ToString() + " ;" + relayDB.inverted.ToString());
                        }
                        continue;
                    }

                    // Reached by rows in the type range that have none of the five id columns set;
                    // they are logged and dropped.
                    Logger.Debug("C'est quoi ???");
                    Logger.Debug("[" + deviceDB.id_device.ToString() + "]\tDevice : " + deviceDB.name +
                        " ; serial : " + deviceDB.serial_number +
                        " ; type : " + deviceDB.type.ToString());
                }
            }
            // Both lists travel in one request, even when either or both are empty.
            var toSend = new DevicesAndProbes() { AccessPointId = accessPointId, Devices = jsonDevices, Probes = jsonProbes };
            return syraNixRequest.Send<DefaultResult>("DevicesAndProbes", toSend, false);
        }

        /// <summary>
        /// Stores the credentials that Login reads. This must run before Login, or SendLogin
        /// receives nulls.
        /// </summary>
        internal void SetAuthInfo(string login, string pwd, string domain)
        {
            SyraNixLogin = login;
            SyraNixPwd = pwd;
            SyraNixDomain = domain;
        }

        /// <summary>
        /// Counting users forces the context to open a connection and run a real query. Any
        /// exception, such as an unreachable database, rejected credentials or a missing table, is
        /// logged and turned into false. The count itself is only printed to the console.
        /// </summary>
        internal bool TestDatabase()
        {
            try
            {
                using (ModelLabguard context = new ModelLabguard())
                {
                    Console.WriteLine(context.users.Count());
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds one MeasuringPoint per id_channel from its versioned channel rows and sends them
        /// all in one MeasuringPoints call. The list is returned as well, so
        /// ManageMeasuringPointData can later be called once per point. measuringSystemByDeviceIds
        /// maps a sensor id to a remote measuring system id, and batchIds maps a group id to a
        /// remote batch id; ids without a match are left out. With withArchived false, a channel
        /// whose newest row is not valid is skipped entirely.
        /// </summary>
        internal MeasuringPointsResult ManageMeasuringPoints(bool withArchived, List<Ids> measuringSystemByDeviceIds, List<Ids> batchIds)
        {
            Logger.Debug("______________________________");
            Logger.Debug(" MEASURING_POINTS");
            List<MeasuringPoint> jsonMeasuringsPoints = new List<MeasuringPoint>();

            using (ModelLabguard context = new ModelLabguard())
            {
                // Both lists are ordered by id, then by date_modif descending. For each channel
                // id, the first row seen is therefore the newest version and the rows after it are
                // older ones. The loop relies on this to build history backwards in time.
                var acqChains = context.acq_chains.OrderBy(a => a.id_acq_chain).ThenByDescending(a => a.date_modif).ToList();
                var channelsDB = context.channels.OrderBy(u => u.id_channel).ThenByDescending(u => u.date_modif).ToList();
                var groupsChannelsDB = context.groups_channels.ToList();
                Logger.Debug("On a " + channelsDB.Count.ToString() + " channelsDB en base");

                // State carried across rows. previousKeyChannel marks a channel id dropped as
                // archived. previousChannelDB is the row processed just before, which is either
                // the next newer version of the same channel or a row of another channel. The four
                // thresholds are the newer threshold of each kind that the next older row can link
                // to.
                int previousKeyChannel = int.MinValue;
                channels previousChannelDB = null;
                MeasuringPoint.Threshold previous_tHighSansTempo = null,
                    previous_tLowSansTempo = null,
                    previous_tHighAvecTempo = null,
                    previous_tLowAvecTempo = null;
                MeasuringPoint measuringPoint = null;
                foreach (var channelDB in channelsDB)
                {
                    // A row without date_modif is skipped before previousChannelDB is updated, so
                    // it neither starts a point nor serves as the newer neighbour of the next row.
                    if (!channelDB.date_modif.HasValue)
                    {
                        Logger.Debug("Pas de date de modif !!! que faire ???");
                        continue;
                    }

                    // Once the newest row of a channel has been dropped as archived, each of its
                    // older rows is skipped here as well.
                    if (previousKeyChannel == channelDB.id_channel)
                        continue;
                    Logger.Debug(channelDB.key_channel.ToString() + " id=" + channelDB.id_channel.ToString() + " modif = " + channelDB.date_modif.ToString());
                    // A change of id_channel means this is the newest row of a new channel, so the
                    // threshold chain is reset and a fresh MeasuringPoint is started.
                    if (previousChannelDB == null || previousChannelDB.id_channel != channelDB.id_channel)
                    {
                        previous_tHighSansTempo = null;
                        previous_tLowSansTempo = null;
                        previous_tHighAvecTempo = null;
                        previous_tLowAvecTempo = null;
                        // AlarmRecallSec converts the recall TimeSpan to whole seconds, so
                        // 00:05:00 gives 300. KeyChannelsForEvents starts with this row's
                        // key_channel and later collects the key of each older row too, because
                        // alerts are stored per key.
                        measuringPoint = new MeasuringPoint()
                        {
                            KeyChannel = channelDB.key_channel,
                            Name = channelDB.name,
                            AlarmRecallSec = channelDB.alarm_recall == null ? null : (int?)Convert.ToInt32(channelDB.alarm_recall.Value.TotalSeconds),
                            BatchIds = new List<int>(),
                            KeyChannelsForEvents = new List<int>() { channelDB.key_channel }
                        };
                        // Validity is judged on the newest row only, and null counts as not valid.
                        // With withArchived true, the point is still exported with DateDeleting
                        // set to that row's date_modif.
                        if (!channelDB.valid.HasValue || !channelDB.valid.Value)
                        {
                            if (!withArchived)
                            {
                                previousKeyChannel = channelDB.id_channel;
                                continue;
                            }
                            measuringPoint.DateDeleting = channelDB.date_modif.Value;
                        }
                        jsonMeasuringsPoints.Add(measuringPoint);
                        // The lookup matches on key_acq_chain over a list ordered by id_acq_chain,
                        // then date_modif descending. The first match is therefore the newest row
                        // of the lowest id that carries that key.
                        var acqChainDB = acqChains.FirstOrDefault(a => a.key_acq_chain == channelDB.key_acq_chain);
                        if (acqChainDB == null)
                        {
                            Logger.Debug("no acqchain !!!!!!");
                        }
                        else
                        {
                            // A null acq_period gives 0 rather than null.
                            measuringPoint.AcqPeriodSec = acqChainDB.acq_period == null ? 0 : Convert.ToInt32(acqChainDB.acq_period.Value.TotalSeconds);
                            // Unit ids 0, 1, 3, 4 and 8001 have a mapping. Any other id, for
                            // example 2, becomes EnumUnit.Empty.
                            switch (acqChainDB.id_unit)
                            {
                                case 0:
                                    measuringPoint.Unit = EnumUnit.TemperatureCelsius;
                                    break;
                                case 1:
                                    measuringPoint.Unit = EnumUnit.HumidityPercent;
                                    break;
                                case 3:
                                    measuringPoint.Unit = EnumUnit.TensionMv;
                                    break;
                                case 4:
                                    measuringPoint.Unit = EnumUnit.AmperagemA;
                                    break;
                                case 8001:
                                    measuringPoint.Unit = EnumUnit.TemperatureFahrenheit;
                                    break;
                                default:
                                    measuringPoint.Unit = EnumUnit.Empty;
                                    break;
                            }
                            int? measuringSystemId = null;
                            if (acqChainDB.id_sensor != null)
                            {
                                var measuringSystemId_there = measuringSystemByDeviceIds.FirstOrDefault(id => id.IdTableLabguard == acqChainDB.id_sensor.Value);
                                if (measuringSystemId_there != null)
                                    measuringSystemId = measuringSystemId_there.IdSyraNix;
                            }
                            // Only a live point gets a CurrentAckChain, starting at the newest
                            // row's date_modif and left open-ended with NO_DATE. An archived point
                            // keeps CurrentAckChain null, so the acq chains of its older rows all
                            // go into AcqChainHistory.
                            if (!measuringPoint.DateDeleting.HasValue)
                            {
                                measuringPoint.CurrentAckChain = new MeasuringPoint.AcqChain()
                                {
                                    IdAcqChain = acqChainDB.id_acq_chain,
                                    KeyAcqChain = acqChainDB.key_acq_chain,
                                    MeasuringSystemId = measuringSystemId,
                                    Name = acqChainDB.name,
                                    StartDate = channelDB.date_modif.Value,
                                    EndDate = MeasuringPoint.Threshold.NO_DATE
                                };
                                if (acqChainDB.id_sensor != null)
                                {
                                    var measuringSystemId_there = measuringSystemByDeviceIds.FirstOrDefault(ms => ms.IdTableLabguard == acqChainDB.id_sensor.Value);
                                    if (measuringSystemId_there != null)
                                        measuringPoint.CurrentAckChain.MeasuringSystemId = measuringSystemId_there.IdSyraNix;
                                }
                            }
                        }
                    }

                    else if (measuringPoint != null)
                    {
                        // An older row of the same channel. Its key is added for the event lookup,
                        // and its acq chain becomes a history segment running from this row's
                        // date_modif up to the date_modif of the next newer row.
                        measuringPoint.KeyChannelsForEvents.Add(channelDB.key_channel);
                        var acqChainDB = acqChains.FirstOrDefault(a => a.key_acq_chain == channelDB.key_acq_chain);
                        if (acqChainDB == null)
                        {
                            Logger.Debug("pas de acqchain !!!!!!");
                        }
                        else
                        {
                            // For example, rows modified on 10 March (newest) and 2 February give
                            // the older row a segment from 2 February to 10 March.
                            MeasuringPoint.AcqChain acqChain = new MeasuringPoint.AcqChain()
                            {
                                IdAcqChain = acqChainDB.id_acq_chain,
                                KeyAcqChain = acqChainDB.key_acq_chain,
                                Name = acqChainDB.name,
                                StartDate = channelDB.date_modif.Value,
                                EndDate = previousChannelDB == null ? DateTime.UtcNow : previousChannelDB.date_modif.Value
                            };
                            if (acqChainDB.id_sensor != null)
                            {
                                var measuringSystemId_there = measuringSystemByDeviceIds.FirstOrDefault(ms => ms.IdTableLabguard == acqChainDB.id_sensor.Value);
                                if (measuringSystemId_there != null)
                                    acqChain.MeasuringSystemId = measuringSystemId_there.IdSyraNix;
                            }

                            // Consecutive rows on the same acq chain are merged rather than
                            // stacked: the matching current or last history segment just has its
                            // StartDate moved back to this older row's date. Three versions all on
                            // key 7, for instance, give a single current chain that starts at the
                            // oldest date.
                            if (measuringPoint.AcqChainHistory.Count == 0)
                            {
                                if (measuringPoint.CurrentAckChain != null && measuringPoint.CurrentAckChain.KeyAcqChain == acqChain.KeyAcqChain)
                                    measuringPoint.CurrentAckChain.StartDate = acqChain.StartDate;
                                else
                                    measuringPoint.AcqChainHistory.Add(acqChain);
                            }
                            else
                            {
                                var acqChainCopy = measuringPoint.AcqChainHistory.Last();
                                if (acqChainCopy.KeyAcqChain == acqChain.KeyAcqChain)
                                    acqChainCopy.StartDate = acqChain.StartDate;
                                else
                                    measuringPoint.AcqChainHistory.Add(acqChain);
                            }
                        }
                    }

                    // Group membership and thresholds are read from every row of the channel,
                    // newest first. A group linked only to an older key_channel therefore still
                    // ends up in BatchIds.
                    if (measuringPoint != null)
                    {
                        foreach (var groups_channel in
                            groupsChannelsDB
                            .Where(g => g.key_channel == channelDB.key_channel)
                            .Select(g => g.id_group)
                            .ToList())
                        {
                            var batchId_there = batchIds.FirstOrDefault(b => b.IdTableLabguard == groups_channel);
                            if (batchId_there != null)
                                measuringPoint.BatchIds.Add(batchId_there.IdSyraNix);
                            else
                                Logger.Debug("batch " + groups_channel.ToString() + " not found !");
                        }
                        if (measuringPoint.BatchIds.Count == 0)
                            Logger.Debug("no batch !!!!!!");

                        // The four thresholds are passed by ref so that each call leaves this
                        // row's thresholds behind for the next, older row of the same channel.
                        SetThresholdsOfMeasuringPoint(
                            ref previous_tHighSansTempo,
                            ref previous_tLowSansTempo,
                            ref previous_tHighAvecTempo,
                            ref previous_tLowAvecTempo,
                            measuringPoint,
                            channelDB);
                    }

                    // Not reached for rows skipped by an earlier continue. For a channel dropped
                    // as archived, previousKeyChannel covers its remaining rows instead.
                    previousChannelDB = channelDB;
                }
            }

            Logger.Debug("On a " + jsonMeasuringsPoints.Count.ToString() + " points de mesure");
            // Live and archived points go in a single request. The built list is returned
            // alongside the result even when the request fails.
            var result = syraNixRequest.Send<DefaultResult>("MeasuringPoints", jsonMeasuringsPoints, false);
            return new MeasuringPointsResult()
            {
                MeasuringPointsLabguard = jsonMeasuringsPoints,
                SyraNixResult = result
            };
        }


        /// <summary>
        /// Locates pg_hba.conf under the folder given by the BaseFolderEvlaTorLabguard app setting,
        /// or under the built-in default folder when that setting is absent, and rewrites the file
        /// in place. Returns true only when the file exists and was written. A missing file gives
        /// false, and so does any read or write exception, which is logged.
        /// </summary>
        internal bool UpdateConfigPostgre()
        {
            try
            {
                var baseFolder = ConfigurationManager.AppSettings["BaseFolderEvlaTorLabguard"];
                if (baseFolder == null)
                    baseFolder = @"C:\evlaTor\Labguard\";

                // Path.Combine appends the relative Postgres\DATA part, so the base folder works
                // whether or not it ends with a separator.
                var hbaPath = Path.Combine(baseFolder, @"Postgres\DATA\pg_hba.conf");
                if (File.Exists(hbaPath))
                {
                    var txtLines = File.ReadAllLines(hbaPath);
                    // Only lines not starting with # that mention the IPv4 or IPv6 loopback range
                    // are changed. Every occurrence of md5 in such a line is replaced, and lines
                    // that already use another method are left as they are.
                    for (int i = 0; i < txtLines.Length; i++)
                    {
                        // Trust pour les seules connexions locales (127.0.0.1 et ::1), celles de l'installeur
                        if (!txtLines[i].StartsWith("#") && (txtLines[i].Contains("127.0.0.1/32") || txtLines[i].Contains("::1/128")))
                            txtLines[i] = txtLines[i].Replace("md5", "trust");
                    }
                    // All lines are written back even when none changed. PostgreSQL reads
                    // pg_hba.conf only at startup or on a configuration reload, so the new rule
                    // takes effect only after one of those.
                    File.WriteAllLines(hbaPath, txtLines);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            return false;
        }

        /// <summary>
        /// Sends the events and measures of one point recorded from dateLimit onwards. The point's
        /// remote id is found in measuringPointsIds by KeyChannel; without a match, nothing is read
        /// and a failed result with a localised message is returned. Reading happens in one
        /// context, then measures go out in slices of NbMeasuremMaxPerQuery while the per-slice
        /// counts are summed.
        /// </summary>
        internal SyraNixResult<MeasuringPointDataResult> ManageMeasuringPointData(DateTime dateLimit, MeasuringPoint mp, List<Ids> measuringPointsIds)
        {
            var idSyraNix = measuringPointsIds.FirstOrDefault(i => i.IdTableLabguard == mp.KeyChannel);
            if (idSyraNix != null)
            {
                Logger.Debug("Traitement de " + idSyraNix.IdTableLabguard.ToString() + " => " + idSyraNix.IdSyraNix.ToString());
                var events = new List<Event>();
                var measures = new List<Measure>();
                DateTime timeStart = DateTime.UtcNow;
                using (ModelLabguard context = new ModelLabguard())
                {
                    events = GetEventsOfMeasuringPoint(context, mp, dateLimit);
                    measures = GetMeasuresOfMeasuringPoint(context, mp, dateLimit);
                }
                // The read time is rounded to whole seconds for the log only.
                var duration = (int)Math.Round((DateTime.UtcNow - timeStart).TotalSeconds, 0);
                Logger.Debug(measures.Count.ToString() + " mesures en " + duration.ToString() + "s");

                // Integer division, and the loop below runs nbCalls + 1 times. 250000 measures
                // give 2, hence three calls of 100000, 100000 and 50000. Exactly 200000 also gives
                // three calls, the last with an empty slice, and zero measures still make one call
                // that carries the events.
                int nbCalls = measures.Count / NbMeasuremMaxPerQuery;

                SyraNixResult<MeasuringPointDataResult> globalResult = new SyraNixResult<MeasuringPointDataResult>()
                {
                    IsOk = true,
                    ResultObject = new MeasuringPointDataResult() { NbMeasuresAdded = 0, NbEventsAdded = 0 }
                };
                for (int i = 0; i <= nbCalls; i++)
                {
                    List<Measure> measuresToSend = measures.Skip(i * NbMeasuremMaxPerQuery).Take(NbMeasuremMaxPerQuery).ToList();
                    MeasuringPointData toSend = new MeasuringPointData()
                    {
                        MeasuringPointIdSyraNix = idSyraNix.IdSyraNix,
                        Events = events.ToList(),
                        Measures = measuresToSend
                    };
                    // Events travel only with the first slice: a copy is taken and the list is
                    // then cleared, so later slices send an empty event list.
                    events.Clear();
                    var result = syraNixRequest.Send<MeasuringPointDataResult>("MeasuringPointData", toSend, false);
                    // Counts from each successful call are summed, and a null ResultObject adds
                    // nothing. The first failing call stops the loop and its messages go into the
                    // result, while the counts from earlier slices stay in ResultObject.
                    if (result.IsOk)
                    {
                        if (result.ResultObject != null)
                        {
                            globalResult.ResultObject.NbMeasuresAdded += result.ResultObject.NbMeasuresAdded;
                            globalResult.ResultObject.NbEventsAdded += result.ResultObject.NbEventsAdded;
                        }
                    }
                    else
                    {
                        globalResult.IsOk = false;
                        globalResult.Messages = result.Messages;
                        break;
                    }
                }
                return globalResult;
            }
            else
                return new SyraNixResult<MeasuringPointDataResult>()
                {
                    IsOk = false,
                    Messages = new List<string>() { I18N.Get("error_measuringPointId_notFound") }
                };
        }

        /// <summary>
        /// Turns one channel row's alarm columns into up to four thresholds: high and low, each
        /// without and with a tempo, linked to the thresholds of the next newer row through the ref
        /// parameters. Rows arrive newest first, so each threshold ends where the newer one of its
        /// kind started, and the newest one is open-ended with NO_DATE. A row whose watched is null
        /// or false adds nothing and leaves all four references untouched.
        /// </summary>
        internal void SetThresholdsOfMeasuringPoint(
            ref MeasuringPoint.Threshold previous_tHighSansTempo,
            ref MeasuringPoint.Threshold previous_tLowSansTempo,
            ref MeasuringPoint.Threshold previous_tHighAvecTempo,
            ref MeasuringPoint.Threshold previous_tLowAvecTempo,
            MeasuringPoint measuringPoint,
            channels channelDB)
        {
            #region Thresholds

            if (channelDB.watched.HasValue && channelDB.watched.Value)
            {
                if (channelDB.high_alarm.HasValue)
                {
                    // For example, rows from 10 March and 2 February with high_alarm 8 and then 5
                    // give 8 from 10 March with NO_DATE, and 5 from 2 February ending on 10 March.
                    MeasuringPoint.Threshold threshold = new MeasuringPoint.Threshold()
                    {
                        StartDate = channelDB.date_modif.Value,
                        EndDate = previous_tHighSansTempo == null ? MeasuringPoint.Threshold.NO_DATE : previous_tHighSansTempo.StartDate,
                        Value = channelDB.high_alarm.Value,
                        IsHigh = true,
                        IsCritical = false,
                        TempoSecondes = 0
                    };
                    // When Threshold.Equals reports that the newer threshold matches this one, the
                    // newer threshold's StartDate is moved back to this row's date instead of
                    // adding another entry. Either way, the reference then moves to the threshold
                    // just built, whether or not it was added.
                    if (previous_tHighSansTempo != null && previous_tHighSansTempo.Equals(threshold))
                        previous_tHighSansTempo.StartDate = threshold.StartDate;
                    else
                        measuringPoint.Thresholds.Add(threshold);
                    previous_tHighSansTempo = threshold;
                }
                else
                    previous_tHighSansTempo = new MeasuringPoint.Threshold() { StartDate = channelDB.date_modif.Value };

                if (channelDB.low_alarm.HasValue)
                {
                    MeasuringPoint.Threshold threshold = new MeasuringPoint.Threshold()
                    {
                        StartDate = channelDB.date_modif.Value,
                        EndDate = previous_tLowSansTempo == null ? MeasuringPoint.Threshold.NO_DATE : previous_tLowSansTempo.StartDate,
                        Value = channelDB.low_alarm.Value,
                        IsHigh = false,
                        IsCritical = false,
                        TempoSecondes = 0
                    };
                    if (previous_tLowSansTempo != null && previous_tLowSansTempo.Equals(threshold))
                        previous_tLowSansTempo.StartDate = threshold.StartDate;
                    else
                        measuringPoint.Thresholds.Add(threshold);
                    previous_tLowSansTempo = threshold;
                }
                else
                    previous_tLowSansTempo = new MeasuringPoint.Threshold() { StartDate = channelDB.date_modif.Value };


                // The critical pair reads the _tempo alarm columns and converts high_tempo to
                // whole seconds, so 00:02:00 gives 120. A null delay gives 0.
                if (channelDB.high_alarm_tempo.HasValue)
                {
                    MeasuringPoint.Threshold threshold = new MeasuringPoint.Threshold()
                    {
                        StartDate = channelDB.date_modif.Value,
                        EndDate = previous_tHighAvecTempo == null ? MeasuringPoint.Threshold.NO_DATE : previous_tHighAvecTempo.StartDate,
                        Value = channelDB.high_alarm_tempo.Value,
                        IsHigh = true,
                        IsCritical = true,
                        TempoSecondes = channelDB.high_tempo == null ? 0 : Convert.ToInt32(channelDB.high_tempo.Value.TotalSeconds)
                    };
                    if (previous_tHighAvecTempo != null && previous_tHighAvecTempo.Equals(threshold))
                        previous_tHighAvecTempo.StartDate = threshold.StartDate;
                    else
                        measuringPoint.Thresholds.Add(threshold);
                    previous_tHighAvecTempo = threshold;
                }
                else
                    previous_tHighAvecTempo = new MeasuringPoint.Threshold() { StartDate = channelDB.date_modif.Value };

                // Follows the same rules as the critical high threshold, using low_alarm_tempo and
                // low_tempo.
                if (channelDB.low_alarm_tempo.HasValue)
                {
                    MeasuringPoint.Threshold threshold = new MeasuringPoint.Threshold()
                    {
                        StartDate = channelDB.date_modif.Value,
                        EndDate = previous_tLowAvecTempo == null ? MeasuringPoint.Threshold.NO_DATE : previous_tLowAvecTempo.StartDate,
                        Value = channelDB.low_alarm_tempo.Value,
                        IsHigh = false,
                        IsCritical = true,
                        TempoSecondes = channelDB.low_tempo == null ? 0 : Convert.ToInt32(channelDB.low_tempo.Value.TotalSeconds)
                    };
                    if (previous_tLowAvecTempo != null && previous_tLowAvecTempo.Equals(threshold))
                        previous_tLowAvecTempo.StartDate = threshold.StartDate;
                    else
                        measuringPoint.Thresholds.Add(threshold);
                    previous_tLowAvecTempo = threshold;
                }
                else
                    previous_tLowAvecTempo = new MeasuringPoint.Threshold() { StartDate = channelDB.date_modif.Value };
            }

            #endregion
        }

        /// <summary>
        /// Collects a point's non-null values from one table per acquisition chain. Each table is
        /// named acq_chain_values_ followed by the chain id and is read through the
        /// acq_chain_values_0 entity type, with each row's id_acq_chain_value used as the measure
        /// date. The current chain is read from the later of its StartDate and dateLimit, with no
        /// upper bound. Each history segment is read over that same lower bound up to, but
        /// excluding, its EndDate.
        /// </summary>
        public static List<Measure> GetMeasuresOfMeasuringPoint(ModelLabguard context, MeasuringPoint mp, DateTime dateLimit)
        {
            int nbTableToRead = 0;
            List<Measure> measures = new List<Measure>();
            DateTime startDate;
            List<acq_chain_values_0> valuesToGetFound;

            if (mp.CurrentAckChain != null)
            {
                startDate = mp.CurrentAckChain.StartDate;
                if (startDate < dateLimit) startDate = dateLimit;
                Logger.Debug(mp.Name + " : AckChain" + mp.CurrentAckChain.IdAcqChain.ToString() + " de " + startDate.ToString());
                // The table name is built from the chain id, while the date goes through the {0}
                // placeholder as a query parameter. AsNoTracking keeps the loaded rows out of the
                // context's change tracker.
                valuesToGetFound = context.acq_chain_values_0.SqlQuery
                    ("select * from acq_chain_values_" + mp.CurrentAckChain.IdAcqChain.ToString() + " where id_acq_chain_value >= {0} order by id_acq_chain_value desc",
                    startDate).AsNoTracking().ToList();
                nbTableToRead++;
                if (valuesToGetFound.Count > 0)
                {
                    Logger.Debug("");
                    foreach (var valueToGet in valuesToGetFound)
                    {
                        if (valueToGet.value != null)
                            measures.Add(new Measure()
                            {
                                Value = valueToGet.value.Value,
                                Date = valueToGet.id_acq_chain_value
                            });
                    }
                }
            }

            foreach (var acqChain in mp.AcqChainHistory)
            {
                startDate = acqChain.StartDate;
                var endDate = acqChain.EndDate;
                // For example, a segment from 1 January to 1 March with dateLimit 1 February is
                // read from 1 February up to 1 March. With dateLimit 1 April the range is empty
                // and no query runs.
                if (startDate < dateLimit) startDate = dateLimit;

                Logger.Debug(mp.Name + " : AckChain" + acqChain.IdAcqChain.ToString() + " de " + startDate.ToString() + " à " + endDate.ToString());
                if (startDate < endDate)
                {
                    valuesToGetFound = context.acq_chain_values_0.SqlQuery
                    ("select * from acq_chain_values_" + acqChain.IdAcqChain.ToString() + " where id_acq_chain_value >= {0} and id_acq_chain_value < {1} order by id_acq_chain_value desc",
                    startDate,
                    endDate).AsNoTracking().ToList();
                    nbTableToRead++;
                    if (valuesToGetFound.Count > 0)
                    {
                        foreach (var valueToGet in valuesToGetFound)
                        {
                            if (valueToGet.value != null)
                                measures.Add(new Measure()
                                {
                                    Value = valueToGet.value.Value,
                                    Date = valueToGet.id_acq_chain_value
                                });
                        }
                    }
                }
            }
            Logger.Debug(nbTableToRead.ToString() + " queries");
            // Each query returns its rows newest first, so the merged list is sorted again in
            // ascending date order.
            return measures.OrderBy(m => m.Date).ToList();
        }

        /// <summary>
        /// Reads the alerts of every key the point has had, one query per key, keeping only those
        /// that began at or after dateLimit. Each kept alert becomes a high or low threshold event,
        /// plus an Ack event when it was acknowledged. Everything is returned in date order.
        /// </summary>
        public static List<Event> GetEventsOfMeasuringPoint(ModelLabguard context, MeasuringPoint mp, DateTime dateLimit)
        {
            List<Event> events = new List<Event>();
            foreach (var keyChannel in mp.KeyChannelsForEvents)
            {
                // id_alert_type <= 32 narrows the query, and the switch then keeps only 4 and 16
                // as high and 8 and 32 as low. A type such as 2 is therefore fetched and dropped.
                var eventsDB = context.alerts.AsNoTracking().Where(a => a.key_channel == keyChannel && a.id_alert_type <= 32 && a.date_begin >= dateLimit).ToList();
                foreach (var eventDB in eventsDB)
                {
                    EnumEventType syraNixType = EnumEventType.Unknown;
                    switch (eventDB.id_alert_type)
                    {
                        case 4:
                            syraNixType = EnumEventType.ThresholdAlarmHigh;
                            break;
                        case 8:
                            syraNixType = EnumEventType.ThresholdAlarmLow;
                            break;
                        case 16:
                            syraNixType = EnumEventType.ThresholdAlarmHigh;
                            break;
                        case 32:
                            syraNixType = EnumEventType.ThresholdAlarmLow;
                            break;
                    }
                    if (syraNixType == EnumEventType.Unknown) continue;
                    events.Add(new Event()
                    {
                        Date = eventDB.date_begin,
                        Type = syraNixType
                    });
                    // An acknowledged alert yields a second event dated at its acknowledgement, so
                    // one alert can produce two events.
                    if (eventDB.date_acknowledge.HasValue)
                        events.Add(new Event()
                        {
                            Date = eventDB.date_acknowledge.Value,
                            Type = EnumEventType.Ack
                        });
                }
            }
            return events.OrderBy(m => m.Date).ToList();
        }

        /// <summary>
        /// Sends the newest version of each local user together with their profile, deletion flag,
        /// alert contacts and batch access. Batch access comes from batchIds; a non-admin with no
        /// role assignment is left out.
        /// </summary>
        internal SyraNixResult<DefaultResult> ManageUsers(List<Ids> batchIds)
        {
            List<PeldeLin.Common.Models.LabguardImport.User> jsonUsers = new List<PeldeLin.Common.Models.LabguardImport.User>();
            IEnumerable<users> usersDB;
            IEnumerable<users_assignments> users_assignmentsDB;
            using (ModelLabguard context = new ModelLabguard())
            {
                // Sorted in memory by id_user, then date_modif descending, so the first row of
                // each id_user is its newest version. The loop keeps that row and skips the rest
                // through last_id.
                usersDB = context.users.ToList().OrderBy(u => u.id_user).ThenByDescending(u => u.date_modif);
                users_assignmentsDB = context.users_assignments.ToList();
            }
            int last_id = -1;
            foreach (users userDB in usersDB)
            {
                if (last_id == userDB.id_user) continue;
                // last_id is set before any continue below, so a user dropped for having no
                // assignment also has all of their older rows skipped.
                last_id = userDB.id_user;
                var userJson = new PeldeLin.Common.Models.LabguardImport.User()
                {
                    IdTableLabguard = userDB.key_user,
                    Login = userDB.login,
                    FirstName = userDB.first_name,
                    LastName = userDB.name,
                    Alerts = GetUserAlertNumber(userDB)
                };
                Logger.Debug("\t" + userDB.login);
                // Statuses other than the four listed leave IsDeleted at its default.
                switch ((EnumUserStatus)userDB.id_user_status)
                {
                    case EnumUserStatus.USER_STATUS_ACTIVE:
                        userJson.IsDeleted = false;
                        break;
                    case EnumUserStatus.USER_STATUS_SUSPENDED:
                    case EnumUserStatus.USER_STATUS_CLOSED:
                    case EnumUserStatus.USER_STATUS_ROBOT:
                        userJson.IsDeleted = true;
                        break;
                }
                // Access levels 0 and 1 skip the assignment lookup entirely and get every batch.
                if (userDB.id_access_level == 0 || userDB.id_access_level == 1)
                {
                    //Admin central ou local
                    userJson.Profile = PeldeLin.Common.Models.LabguardImport.User.EnumProfile.Admin;
                    userJson.HasAllBatches = true;
                }
                else
                {
                    // Assignments are matched on key_user, while deduplication above uses id_user.
                    var userAssignments = users_assignmentsDB.Where(a => a.key_user == userDB.key_user);
                    if (!userAssignments.Any()) continue;//Ce compte n'a aucun role assigné
                    // Role 0 in any assignment makes the user an admin with all batches.
                    // Otherwise, role 1 anywhere gives BatchManager and anything else gives
                    // SimpleUser. The batches are then the remote ids of the assigned groups found
                    // in batchIds: groups 3 and 9 with only 3 known, for example, give one batch
                    // id.
                    if (userAssignments.Any(a => a.id_role == 0))
                    {
                        //Admin sélectionné
                        userJson.Profile = PeldeLin.Common.Models.LabguardImport.User.EnumProfile.Admin;
                        userJson.HasAllBatches = true;
                    }
                    else
                    {
                        if (userAssignments.Any(a => a.key_user == userDB.key_user && a.id_role == 1))
                            userJson.Profile = PeldeLin.Common.Models.LabguardImport.User.EnumProfile.BatchManager;
                        else
                            userJson.Profile = PeldeLin.Common.Models.LabguardImport.User.EnumProfile.SimpleUser;
                        userJson.BatchSyraNixIds = new List<int>();
                        foreach (var id in userAssignments)
                        {
                            var batchId_there = batchIds.FirstOrDefault(bid => bid.IdTableLabguard == id.id_group);
                            if (batchId_there != null)
                                userJson.BatchSyraNixIds.Add(batchId_there.IdSyraNix);
                        }
                    }
                }
                jsonUsers.Add(userJson);

                last_id = userDB.id_user;
            }

            // All exported users go in one request, even when the list is empty.
            return syraNixRequest.Send<DefaultResult>("Users", jsonUsers, false);
        }

        /// <summary>
        /// Builds the alert contact list from the XML held in user.media. Only a user_medias
        /// element at version 1 is interpreted: media elements record up to two phones, two e-mails
        /// and two mobiles, and each duty element names a media whose value is added with the
        /// duty's alert type. Any exception is caught and logged, and whatever was gathered so far
        /// is returned. That covers null media, malformed XML, a non-numeric id or a missing
        /// user_medias element.
        /// </summary>
        private List<AlertNumber> GetUserAlertNumber(users user)
        {
            List<AlertNumber> alertNumbers = new List<AlertNumber>();
            try
            {
                XmlDocument xmlContact = new XmlDocument();
                xmlContact.LoadXml(user.media);
                // Only the first user_medias element in the document is used.
                XmlElement node = (XmlElement)xmlContact.GetElementsByTagName("user_medias")[0];
                if (node.GetAttribute("version") == "1")
                {
                    AlertNumber tel1 = null;
                    AlertNumber tel2 = null;
                    AlertNumber mail1 = null;
                    AlertNumber mail2 = null;
                    AlertNumber sms1 = null;
                    AlertNumber sms2 = null;
                    bool isSelected = false;
                    // Children are read in document order, so a media element must come before any
                    // duty that refers to it. A later declaration of the same media id replaces
                    // the earlier one.
                    foreach (XmlElement child in node.ChildNodes)
                    {
                        if (child.Name == "media")
                        {
                            switch ((EnumUserMedia)int.Parse(child.GetAttribute("id")))
                            {
                                case EnumUserMedia.PhonePro:
                                    tel1 = new AlertNumber(child.InnerText, EnumAlertNumberType.Call);
                                    break;
                                case EnumUserMedia.PhonePerso:
                                    tel2 = new AlertNumber(child.InnerText, EnumAlertNumberType.Call);
                                    break;
                                case EnumUserMedia.EmailPro:
                                    mail1 = new AlertNumber(child.InnerText, EnumAlertNumberType.Email);
                                    break;
                                case EnumUserMedia.EmailPerso:
                                    mail2 = new AlertNumber(child.InnerText, EnumAlertNumberType.Email);
                                    break;
                                case EnumUserMedia.CellPhonePro:
                                    sms1 = new AlertNumber(child.InnerText, EnumAlertNumberType.Sms);
                                    break;
                                case EnumUserMedia.CellPhonePerso:
                                    sms2 = new AlertNumber(child.InnerText, EnumAlertNumberType.Sms);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // For a duty element, the id attribute gives the duty kind and the inner
                        // text gives the id of the media it uses.
                        if (child.Name == "duty")
                        {
                            var duty = (EnumUserDuty)int.Parse(child.GetAttribute("id"));
                            var media = (EnumUserMedia)int.Parse(child.InnerText);
                            switch (duty)
                            {
                                case EnumUserDuty.Call://Physico chimiste
                                    switch (media)
                                    {
                                        case EnumUserMedia.PhonePro:
                                            // This continue moves on to the next child element,
                                            // skipping a duty whose media was never declared.
                                            if (tel1 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(tel1.Number, EnumAlertNumberType.Call));
                                            break;
                                        case EnumUserMedia.PhonePerso:
                                            if (tel2 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(tel2.Number, EnumAlertNumberType.Call));
                                            break;
                                        case EnumUserMedia.EmailPro:
                                            if (mail1 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(mail1.Number, EnumAlertNumberType.Call));
                                            break;
                                        case EnumUserMedia.EmailPerso:
                                            if (mail2 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(mail2.Number, EnumAlertNumberType.Call));
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case EnumUserDuty.Email://Fonctionnel électronicien
                                    switch (media)
                                    {
                                        case EnumUserMedia.PhonePro:
                                            if (tel1 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(tel1.Number, EnumAlertNumberType.Email));
                                            break;
                                        case EnumUserMedia.PhonePerso:
                                            if (tel2 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(tel2.Number, EnumAlertNumberType.Email));
                                            break;
                                        case EnumUserMedia.EmailPro:
                                            if (mail1 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(mail1.Number, EnumAlertNumberType.Email));
                                            break;
                                        case EnumUserMedia.EmailPerso:
                                            if (mail2 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(mail2.Number, EnumAlertNumberType.Email));
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                // Only the two mobile media count for the Sms duty. Matching one
                                // sets isSelected, which turns off the fallback below.
                                case EnumUserDuty.Sms://Signalisation
                                    switch (media)
                                    {
                                        case EnumUserMedia.CellPhonePro:
                                            if (sms1 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(sms1.Number, EnumAlertNumberType.Sms));
                                            isSelected = true;
                                            break;
                                        case EnumUserMedia.CellPhonePerso:
                                            if (sms2 == null)
                                                continue;
                                            alertNumbers.Add(new AlertNumber(sms2.Number, EnumAlertNumberType.Sms));
                                            isSelected = true;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    //Si rien n'a été selectionné, alors on prend le premier SMS ou son 2
                    if (!isSelected)
                    {
                        // Runs even when call or e-mail duties have already added entries; only a
                        // matched SMS duty suppresses it. The professional mobile is preferred,
                        // and at most one number is added.
                        if (sms1 != null)
                            alertNumbers.Add(new AlertNumber(sms1.Number, EnumAlertNumberType.Sms));
                        else if (sms2 != null)
                            alertNumbers.Add(new AlertNumber(sms2.Number, EnumAlertNumberType.Sms));
                    }

                }
                // Last resort, also reached when the XML is not version 1. The first substring of
                // the raw media text shaped like an e-mail address, matched case-insensitively,
                // becomes a single Email entry.
                if (alertNumbers.Count == 0)
                {
                    Regex regex = new Regex("[A-Z0-9._%+-]+@[A-Z0-9.-]+\\.[A-Z]{2,6}", RegexOptions.IgnoreCase);
                    var emailMatch = regex.Match(user.media);
                    if (emailMatch.Success)
                        alertNumbers.Add(new AlertNumber(emailMatch.Value, EnumAlertNumberType.Email));
                }

            }
            catch (Exception e)
            {
                // Failures are only logged. The partly filled list is returned as is, and the user
                // is still exported.
                Logger.Debug(e.Message);
                Logger.Debug(e.StackTrace);
            }

            return alertNumbers;
        }

        /// <summary>
        /// Values for the Action property.
        /// </summary>
        internal enum TypeAction
        {
            Install,
            Upgrade,
            Uninstall
        }
    }
}
