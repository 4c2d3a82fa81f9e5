/*
 * Data shapes for an import between Labguard records and SyraNix: access points, devices and
 * probes with certificate data, users with alert numbers, batches, and measuring points with their
 * thresholds and acquisition-chain history, plus the measures and events attached to a point.
 * Classes that implement IIdTableLabguard carry a Labguard table id. Ids pairs that id with a
 * SyraNix id, and DefaultResult gathers such pairs with two counters. Most classes are plain
 * property bags. Their only behaviour is constructors that pre-create lists and value equality on
 * thresholds. Properties marked JsonIgnore are skipped by Newtonsoft.Json in both directions.
 */
using System;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Newtonsoft.Json;
using PeldeLin.Common.Enums;
using PeldeLin.Common.Utils;

namespace PeldeLin.Common.Models.LabguardImport
{
    /// <summary>
    /// Objet contenant l'information de l'accesspoint associé à la clé trame de l'aggrégateur
    /// </summary>
    public class AccessPointInfo
    {
        public int AccessPointId { get; set; }
        public bool IsNew { get; set; }
        public bool HasMapModule { get; set; }
        public int NbMonthToSave { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Numéro d'alerte et son type
    /// </summary>
    public class AlertNumber
    {
        public string Number { get; set; }
        public EnumAlertNumberType Type { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so creating an AlertNumber requires both the
        /// number and its type.
        /// </summary>
        public AlertNumber(string number, EnumAlertNumberType type)
        {
            Number = number;
            Type = type;
        }
    }
    /// <summary>
    /// Ressource Batch
    /// </summary>
    public class Batch : IIdTableLabguard
    {
        public string Name { get; set; }
        public int IdTableLabguard { get; set; }
    }
    /// <summary>
    /// Ressource Device
    /// </summary>
    public class Device : IIdTableLabguard
    {
        public int IdTableLabguard { get; set; }
        public string Name { get; set; }
        public string SerialNumber { get; set; }
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// Nullable, so a device can exist without a relay key.
        /// </summary>
        public int? RelayKeyLabguard { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// The configuration is kept as a raw JSON string. Nothing in these models parses it.
        /// </summary>
        public string DeviceConfigJson { get; set; }
    }

    /// <summary>
    /// Ensemble device + probes à importer
    /// </summary>
    public class DevicesAndProbes
    {
        public int AccessPointId { get; set; }

        /// <summary>
        /// Devices and Probes are not initialised, so they stay null unless they are assigned or
        /// filled by deserialization.
        /// </summary>
        public List<Device> Devices { get; set; }

        public List<Probe> Probes { get; set; }
    }
    /// <summary>
    /// Resource evenement
    /// </summary>
    public class Event
    {
        public EnumEventType Type { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// Resource id d'un objet coté syranix
    /// </summary>
    public class Ids : IIdTableLabguard
    {
        /// <summary>
        /// Links the Labguard table id of an object to its SyraNix id.
        /// </summary>
        public int IdTableLabguard { get; set; }
        public int IdSyraNix { get; set; }
    }

    /// <summary>
    /// Resource mesure
    /// </summary>
    public class Measure
    {
        public float Value { get; set; }
        public DateTime Date { get; set; }
    }
    /// <summary>
    /// Resource point de mesure
    /// </summary>
    public class MeasuringPoint
    {
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a point may have no alarm recall. AcqPeriodSec always holds a value.
        /// </summary>
        public int? AlarmRecallSec { get; set; }
        public int AcqPeriodSec { get; set; }
        public DateTime? DateDeleting { get; set; }
        /// <summary>
        /// Uses the nested AcqChain type, the same type as the entries of AcqChainHistory.
        /// </summary>
        public AcqChain CurrentAckChain { get; set; }
        public List<Threshold> Thresholds { get; set; }
        public List<AcqChain> AcqChainHistory { get; set; }

        //Info sur le probe associé
        public int KeyChannel { get; set; }
        public EnumUnit Unit { get; set; }

        /// <summary>
        /// BatchIds and KeyChannelsForEvents are not set by the constructor and stay null until
        /// assigned.
        /// </summary>
        public List<int> BatchIds { get; set; }
        /// <summary>
        /// JsonIgnore keeps this list out of serialized JSON and leaves it unset after
        /// deserialization.
        /// </summary>
        [JsonIgnore]
        public List<int> KeyChannelsForEvents { get; set; }

        /// <summary>
        /// Creates the two lists up front so thresholds and history entries can be added without
        /// null checks.
        /// </summary>
        public MeasuringPoint()
        {
            Thresholds = new List<Threshold>();
            AcqChainHistory = new List<AcqChain>();
        }

        public class AcqChain
        {
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string Name { get; set; }
            public int? MeasuringSystemId { get; set; }
            /// <summary>
            /// IdAcqChain and KeyAcqChain are excluded from JSON, so their values do not survive a
            /// serialize and deserialize round-trip.
            /// </summary>
            [JsonIgnore]
            public int IdAcqChain { get; set; }
            [JsonIgnore]
            public int KeyAcqChain { get; set; }
        }
        public class Threshold
        {
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public float Value { get; set; }
            public int TempoSecondes { get; set; }
            public bool IsHigh { get; set; }
            public bool IsCritical { get; set; }

            public static DateTime NO_DATE = new DateTime(2210, 1, 1);

            /// <summary>
            /// Two thresholds are equal when Value, IsHigh, IsCritical and TempoSecondes match.
            /// StartDate and EndDate are ignored. Example: two high, non-critical thresholds of
            /// Value 8.0 and 300 seconds with different start dates compare equal. The exact
            /// runtime type must match, and the floats are compared with ==, so 8.0f and 8.000001f
            /// differ. List.Contains, IndexOf and Remove rely on this method.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    // The type check above guarantees that b is not null here.
                    Threshold b = obj as Threshold;
                    return (this.Value == b.Value) && (this.IsHigh == b.IsHigh) && (this.IsCritical == b.IsCritical) && (this.TempoSecondes == b.TempoSecondes);
                }
            }
        }
    }


    /// <summary>
    /// Resource de mesures + events pour un point de mesure en question, associés par son ID coté SyraNix
    /// </summary>
    public class MeasuringPointData
    {
        /// <summary>
        /// Ties the Events and Measures lists to the SyraNix id of one measuring point. Both lists
        /// stay null unless assigned.
        /// </summary>
        public int MeasuringPointIdSyraNix { get; set; }
        public List<Event> Events { get; set; }
        public List<Measure> Measures { get; set; }
    }

    public class MeasuringPointDataResult
    {
        public int NbMeasuresAdded { get; set; }
        public int NbEventsAdded { get; set; }
    }

    /// <summary>
    /// Resource Probe
    /// </summary>
    public class Probe : IIdTableLabguard
    
    {
        public string Name { get; set; }
        public string SerialNumber { get; set; }

        public ProductCode ProductCode { get; set; }
        public string ProbeConfigurationJson { get; set; }
        /// <summary>
        /// These property types are the nested classes below, not the Certificates namespace model
        /// that is also named CalibrationCertificate.
        /// </summary>
        public CalibrationCertificate CalibCertificate { get; set; }
        public AdjustageCertificate AdjustCertificate { get; set; }

        /// <summary>
        /// Holds the IdTableLabguard of the device this probe belongs to.
        /// </summary>
        public int DeviceIdTableLabguard { get; set; }
        public int IdTableLabguard { get; set; }

        public class CalibrationCertificate
        {
            public string User { get; set; }
            public DateTime Date { get; set; }
            public string Number { get; set; }
            public decimal? Error { get; set; }
            public decimal? Uncertainty { get; set; }
        }

        public class AdjustageCertificate
        {
            /// <summary>
            /// Single entries may be null, and the array itself is not created here.
            /// </summary>
            public decimal?[] Coefficients { get; set; }
            public string User { get; set; }
            public DateTime Date { get; set; }
            public string Number { get; set; }
            public decimal? Error { get; set; }
            public decimal? Uncertainty { get; set; }

        }

       
    }
    /// <summary>
    /// Resource User
    /// </summary>
    public class User : IIdTableLabguard
    {
        /// <summary>
        /// Backed by a byte. A User whose Profile is never set gets SimpleUser, the zero value.
        /// </summary>
        public enum EnumProfile : byte
        {
            SimpleUser = 0,
            BatchManager = 1,
            Admin = 2
        }
        public string Login { get; set; }
        public string FirstName { get; set; }
        public string LastName {get;set;}
        public bool IsDeleted { get; set; }

        public EnumProfile Profile { get; set; }

        /// <summary>
        /// Alerts and BatchSyraNixIds are not initialised, so both are null unless set.
        /// </summary>
        public List<AlertNumber> Alerts { get; set; }
        public bool HasAllBatches { get; set; }
        public List<int> BatchSyraNixIds { get; set; }

        public int KeyUser { get; set; }
        public int IdTableLabguard { get; set; }

    }

    /// <summary>
    /// Modèle de Result par défaut pour différents services ce consommant coté SyraNix demandant seulement les ids en retour
    /// </summary>
    public class DefaultResult
    {

        /// <summary>
        /// Pre-creates Ids so results can be appended without a null check. NbCreated and NbAlready
        /// start at 0.
        /// </summary>
        public DefaultResult()
        {
            this.Ids = new List<Ids>();
        }

        public List<Ids> Ids { get; set; }

        public int NbCreated { get; set; }

        public int NbAlready { get; set; }
    }
}
