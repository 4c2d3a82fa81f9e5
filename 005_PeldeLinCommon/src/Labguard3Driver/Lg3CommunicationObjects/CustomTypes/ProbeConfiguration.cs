/*
 * Plain data types hold the configuration, identity and status values of probes, transmitters and
 * receivers, and most of them implement ICustomType so that other code can handle them alike.
 * Numeric settings are stored as Lg3Float values. Matching float properties convert on every get
 * and set, so both views always read the same stored value. Flag enums are mirrored by byte or int
 * properties in the same way. ProbeConfiguration owns three ProbeProgram objects and a
 * seven-by-twenty-four planning grid, and its constructor builds both. The read-only types relabel
 * every assigned Date as DateTimeKind.Utc.
 */
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;



namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
	/// <summary>
	/// Holds one probe's settings. The Float properties are two-way views over the Lg3Float ones,
	/// and Program1 to Program3 are views over the Program array, so writing either form changes
	/// the same data.
	/// </summary>
	public class ProbeConfiguration : ICustomType
	{
		/// <summary>
		/// Sets how many ProbeProgram slots the constructor fills and how many ToString prints. The
		/// Program array is sized 3 separately, so the two must change together.
		/// </summary>
		public const byte NumberOfPrograms = 3;

		private const int MaxCategory = 6;

		public byte AlarmRecall { get; set; } = 9;

		/// <summary>
		/// The analog and uncertainty values start as Lg3Float.NaN, so until they are assigned
		/// their float views return whatever ToFloat yields for NaN.
		/// </summary>
		public Lg3Float AnalogHighReference { get; set; } = Lg3Float.NaN;

		public Lg3Float AnalogHighValue { get; set; } = Lg3Float.NaN;

		public float AnalogHighReferenceFloat
		{
			get
			{
				return AnalogHighReference.ToFloat();
			}
			set
			{
				// Values of 100000 or more are stored as Lg3Float.NaN, and so is NaN, because it
				// fails the comparison. For example, 99999.5 is kept, 100000 becomes NaN, and
				// negative values pass through unchanged. The other three analog setters apply the
				// same rule.
				AnalogHighReference = value < 100000 ? new Lg3Float(value) : Lg3Float.NaN;
			}
		}

		public float AnalogHighValueFloat
		{
			get
			{
				return AnalogHighValue.ToFloat();
			}
			set
			{
				AnalogHighValue = value < 100000 ? new Lg3Float(value) : Lg3Float.NaN;
			}
		}

		public Lg3Float AnalogLowReference { get; set; } = Lg3Float.NaN;

		public Lg3Float AnalogLowValue { get; set; } = Lg3Float.NaN;

		public float AnalogLowReferenceFloat
		{
			get
			{
				return AnalogLowReference.ToFloat();
			}
			set
			{
				AnalogLowReference = value < 100000 ? new Lg3Float(value) : Lg3Float.NaN;
			}
		}

		public float AnalogLowValueFloat
		{
			get
			{
				return AnalogLowValue.ToFloat();
			}
			set
			{
				AnalogLowValue = value < 100000 ? new Lg3Float(value) : Lg3Float.NaN;
			}
		}

		public byte Average { get; set; }

		public Lg3Float CustomUncertainty { get; set; } = Lg3Float.NaN;

		public float CustomUncertaintyFloat
		{
			get
			{
				return CustomUncertainty.ToFloat();
			}
			set
			{
				// Unlike the analog setters, the uncertainty and cycle setters wrap any value,
				// with no 100000 cap.
				CustomUncertainty = new Lg3Float(value);
			}
		}

		public byte Digit { get; set; } = 3;
        
		/// <summary>
		/// CycleF0t and CycleThldStop have no initializer, so they hold the default of Lg3Float
		/// until they are assigned.
		/// </summary>
		public Lg3Float CycleF0t { get; set; }

		public float CycleF0tFloat
		{
			get
			{
				return CycleF0t.ToFloat();
			}
			set
			{
				CycleF0t = new Lg3Float(value);
			}
		}

		public byte CycleF0z { get; set; }

		public Lg3Float CycleThldStop { get; set; }

		public float CycleThldStopFloat
		{
			get
			{
				return CycleThldStop.ToFloat();
			}
			set
			{
				CycleThldStop = new Lg3Float(value);
			}
		}

		public string Location { get; set; } = "In place";

		public byte MathOperator { get; set; }

		public bool MemoryRotation { get; set; } = true;

		public string Name { get; set; } = "Oven";

		/// <summary>
		/// Indexed as Planning[day][hour]. The constructor makes 7 rows of 24 cells, each holding a
		/// program number, and SetProgramInPlanning writes the same number into all of them.
		/// </summary>
		public int[][] Planning { get; set; }

		/// <summary>
		/// Program1 to Program3 read and write slots 0 to 2 of Program. If Program is replaced with
		/// an array shorter than three, these accessors throw IndexOutOfRangeException.
		/// </summary>
		public ProbeProgram Program1
		{
			get
			{
				return Program[0];
			}
			set
			{
				Program[0] = value;
			}
		}

		public ProbeProgram Program2
		{
			get
			{
				return Program[1];
			}
			set
			{
				Program[1] = value;
			}
		}

		public ProbeProgram Program3
		{
			get
			{
				return Program[2];
			}
			set
			{
				Program[2] = value;
			}
		}

		/// <summary>
		/// Program is the backing store for Program1 to Program3, and its length of 3 matches
		/// NumberOfPrograms.
		/// </summary>
		public ProbeProgram[] Program { get; set; } = new ProbeProgram[3];

		public byte[] Reserved { get; set; } = new byte[0];

		public Lg3Float StandardUncertainty { get; set; } = Lg3Float.NaN;

		public float StandardUncertaintyFloat
		{
			get
			{
				return StandardUncertainty.ToFloat();
			}
			set
			{
				StandardUncertainty = new Lg3Float(value);
			}
		}

		public string Unit { get; set; } = "°C";

		public UncertaintyMethod UncertaintyMethod { get; set; }

		public ProbeConfiguration()
		{
			// Every cell of the 7 by 24 grid starts at 1.
			Planning = new int[7][];

			for (int i = 0; i < 7; ++i)
			{
				Planning[i] = new int[24];
				for (int j = 0; j < 24; ++j)
					Planning[i][j] = 1;
			}

			// All slots must be filled because ToString and the Program1 to Program3 accessors use
			// the entries without null checks.
			for (int i = 0; i < NumberOfPrograms; ++i)
				Program[i] = new ProbeProgram();
		}

		/// <summary>
		/// Overwrites every cell of every row in config.Planning with the same value; for example,
		/// passing 2 turns the default grid of 1s into all 2s. It follows each row's own length, so
		/// rows of any size are covered, but a null Planning or a null row throws.
		/// </summary>
		public static void SetProgramInPlanning(ProbeConfiguration config, int program)
		{
			foreach (int[] day in config.Planning)
			{
				for (int j = 0; j < day.Length; j++)
				{
					day[j] = program;
				}
			}
		}

		/// <summary>
		/// Builds one "name: value" line for each listed field, then appends each program's own
		/// multi-line text. Only some properties appear, and Program must hold at least
		/// NumberOfPrograms non-null entries.
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;

			ret += "analogHighReference: " + AnalogHighReference.ToString() + Environment.NewLine;
			ret += "analogHighValue: " + AnalogHighValue.ToString() + Environment.NewLine;
			ret += "analogLowReference: " + AnalogLowReference.ToString() + Environment.NewLine;
			ret += "analogLowValue: " + AnalogLowValue.ToString() + Environment.NewLine;
			ret += "cycleF0t: " + CycleF0t.ToString() + Environment.NewLine;
			ret += "cycleF0z: " + CycleF0z.ToString() + Environment.NewLine;
			ret += "cycleThldStop: " + CycleThldStop.ToString() + Environment.NewLine;
			ret += "location: " + Location + Environment.NewLine;
			ret += "memoryRotation: " + MemoryRotation.ToString() + Environment.NewLine;
			ret += "name: " + Name + Environment.NewLine;
			ret += "planning: " + Planning?.ToString() + Environment.NewLine;
			ret += "unit: " + Unit + Environment.NewLine;

			ret += "digit: " + Digit.ToString() + Environment.NewLine;
			ret += "standardUncertainty: " + StandardUncertainty.ToString() + Environment.NewLine;
			ret += "customUncertainty: " + CustomUncertainty.ToString() + Environment.NewLine;

			ret += "Programs:" + Environment.NewLine;
			for (int i = 0; i < NumberOfPrograms; ++i)
			{
				ret += Program[i].ToString();
			}

			return ret;
		}

		/// <summary>
		/// Days are joined with ";" and the hours within a day with ",". For example, {{1,2},{3}}
		/// gives "1,2;3", and the default grid gives seven groups of twenty-four 1s. A null
		/// planning or a null row throws.
		/// </summary>
		public static string PlanningToString(int[][] planning)
		{
			return string.Join(";", planning.Select(day => string.Join(",", day.Select(t => t.ToString()).ToArray())).ToArray());
		}
	}

    /// <summary>
    /// Holds the read-only part of a probe's configuration: a timestamp, a version number and
    /// reserved bytes.
    /// </summary>
    public class ProbeConfigurationReadOnly : ICustomType
    {
        //EpochTime
        public DateTime Date
        {
            get
            {
                return date;
            }

            set
            {
                date = value;
                // SpecifyKind keeps the clock value and only relabels its Kind as Utc, so a local
                // time passed in is not shifted to UTC.
                date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// The default comes from CTimeConverter for a time value of 0. It bypasses the setter, so
        /// its Kind is whatever ConvertCTime returns.
        /// </summary>
        private DateTime date = CTimeConverter.ConvertCTime(0);
        public byte[] Reserved { get; set; } = new byte[0];

        public ushort Version { get; set; }
    }

    /// <summary>
    /// A probe's alarm status and last measurement, tagged with the probe's serial number and
    /// channel.
    /// </summary>
    public class ProbeEventStatus : ICustomType
	{
		public ProbeAlarmStatus AlarmStatus { get; set; }

		public byte Channel { get; set; }

		public Measurement LastMeasurement { get; set; }

		public bool LastMeasurementAlreadySent { get; set; }

		public uint SerialNumber { get; set; }

		const string SEPARATOR = ";";

		/// <summary>
		/// Emits SerialNumber, AlarmStatus, LastMeasurement and Channel in that order, each
		/// followed by ";", including the last. For example, serial 12 on channel 2 gives text that
		/// starts with "12;" and ends with "2;".
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
			ret += SerialNumber.ToString() + SEPARATOR;
			ret += AlarmStatus.ToString() + SEPARATOR;
			ret += LastMeasurement.ToString() + SEPARATOR;
			ret += Channel.ToString() + SEPARATOR;
			return ret;
		}
	}

    /// <summary>
    /// Factory parameters default to an offset of 0, a range of -100 to 200 and the TEMPERATURE_LC
    /// product code. Unlike the probe's analog setters, these float setters store any value without
    /// a cap.
    /// </summary>
    public class ProbeFactoryParameters : ICustomType
    {
        public Lg3Float ElectronicOffset { get; set; } = new Lg3Float( 0 );

        public float ElectronicOffsetFloat
        {
            get
            {
                return ElectronicOffset.ToFloat();
            }
            set
            {
                ElectronicOffset = new Lg3Float( value );
            }
        }

        public Lg3Float MaximumOfRange { get; set; } = new Lg3Float( 200 );

        public float MaximumOfRangeFloat
        {
            get
            {
                return MaximumOfRange.ToFloat();
            }
            set
            {
                MaximumOfRange = new Lg3Float( value );
            }
        }

        public Lg3Float MinimumOfRange { get; set; } = new Lg3Float( -100 );

        public float MinimumOfRangeFloat
        {
            get
            {
                return MinimumOfRange.ToFloat();
            }
            set
            {
                MinimumOfRange = new Lg3Float( value );
            }
        }

        public uint SerialNumber { get; set; }
        public ProductCode ProductCode { get; set; } = ProductCode.TEMPERATURE_LC;
        public byte[] Reserved { get; set; } = new byte[0];
    }

    public class ProbeIdentity : ICustomType
	{
		const string SEPARATOR = ";";

		public byte Channel { get; set; }

		public byte DataVersion { get; set; }

		public ProductCode ProductCode { get; set; }

		public uint SerialNumber { get; set; }

		/// <summary>
		/// Uses the same ";"-terminated layout as ProbeEventStatus, in the order serial number,
		/// product code, data version, channel.
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
			ret += SerialNumber.ToString() + SEPARATOR;
			ret += this.ProductCode.ToString() + SEPARATOR;
			ret += DataVersion.ToString() + SEPARATOR;
			ret += Channel.ToString() + SEPARATOR;
			return ret;
		}
	}

	/// <summary>
	/// One of a probe's programs, holding alarm thresholds with their delays, read and save
	/// periods, and cycle settings. The XmlAttribute names sit on the float views rather than on
	/// the Lg3Float properties, so those names map to plain float values.
	/// </summary>
	public class ProbeProgram : ICustomType
	{
		[XmlAttribute("alarm_enable")]
		public bool AlarmEnable { get; set; } = true;

		[XmlAttribute("cycle_phase")]
		public CyclePhase CyclePhase { get; set; }

		public Lg3Float CycleThldStart { get; set; }

		/// <summary>
		/// CycleThldStart has no initializer, unlike the thresholds, so it holds the Lg3Float
		/// default until it is assigned directly or through this float view.
		/// </summary>
		[XmlAttribute("start_cycle_threshold")]
		public float CycleThldStartFloat
		{
			get
			{
				return CycleThldStart.ToFloat();
			}
			set
			{
				CycleThldStart = new Lg3Float(value);
			}
		}

		[XmlAttribute("cycle_time_limit")]
		public ushort CycleTimeLimit { get; set; }


        [XmlAttribute("read_period")]
		public ushort FrequencyRead { get; set; } = 5;

		[XmlAttribute("save_period")]
		public byte FrequencySave { get; set; } = 12;


		[XmlAttribute("high_alarm_delay")]
		public byte HighDelay { get; set; } = 3;


		/// <summary>
		/// HighThreshold and HighThresholdDelayed both start at 28, and the low pair both start at
		/// 20, so the immediate and delayed limits match until they are changed.
		/// </summary>
		public Lg3Float HighThreshold { get; set; } = new Lg3Float(28);

		[XmlAttribute("high_alarm_threshold")]
		public float HighThresholdFloat
		{
			get
			{
				return HighThreshold.ToFloat();
			}
			set
			{
				HighThreshold = new Lg3Float(value);
			}
		}

		public Lg3Float HighThresholdDelayed { get; set; } = new Lg3Float(28);

		[XmlAttribute("delayed_high_alarm_threshold")]
		public float HighThresholdDelayedFloat
		{
			get
			{
				return HighThresholdDelayed.ToFloat();
			}
			set
			{
				HighThresholdDelayed = new Lg3Float(value);
			}
		}

		[XmlAttribute("low_alarm_delay")]
		public byte LowDelay { get; set; } = 3;

		public Lg3Float LowThreshold { get; set; } = new Lg3Float(20);

		[XmlAttribute("low_alarm_threshold")]
		public float LowThresholdFloat
		{
			get
			{
				return LowThreshold.ToFloat();
			}
			set
			{
				LowThreshold = new Lg3Float(value);
			}
		}

		public Lg3Float LowThresholdDelayed { get; set; } = new Lg3Float(20);

		[XmlAttribute("delayed_low_alarm_threshold")]
		public float LowThresholdDelayedFloat
		{
			get
			{
				return LowThresholdDelayed.ToFloat();
			}
			set
			{
				LowThresholdDelayed = new Lg3Float(value);
			}
		}

		public byte[] Reserved { get; set; } = new byte[0];

		public Lg3Float SetValue { get; set; } = new Lg3Float(24);

		public float SetValueFloat
		{
			get
			{
				return SetValue.ToFloat();
			}
			set
			{
				SetValue = new Lg3Float(value);
			}
		}

		/// <summary>
		/// Writes one "name: value" line for each alarm, cycle, period and threshold field.
		/// Reserved, SetValue and the float views are not included.
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;

			ret += "alarmEnable: " + AlarmEnable.ToString() + Environment.NewLine;
			ret += "cyclePhase: " + this.CyclePhase.ToString() + Environment.NewLine;
			ret += "cycleThldStart: " + this.CycleThldStart.ToString() + Environment.NewLine;
			ret += "cycleTimeLimit: " + this.CycleTimeLimit.ToString() + Environment.NewLine;
			ret += "frequencyRead: " + this.FrequencyRead.ToString() + Environment.NewLine;
			ret += "frequencySave: " + this.FrequencySave.ToString() + Environment.NewLine;
			ret += "highDelay: " + this.HighDelay.ToString() + Environment.NewLine;
			ret += "highThreshold: " + this.HighThreshold.ToString() + Environment.NewLine;
			ret += "highThresholdDelayed: " + this.HighThresholdDelayed.ToString() + Environment.NewLine;
			ret += "lowDelay: " + this.LowDelay.ToString() + Environment.NewLine;
			ret += "lowThreshold: " + this.LowThreshold.ToString() + Environment.NewLine;
			ret += "lowThresholdDelayed: " + this.LowThresholdDelayed.ToString() + Environment.NewLine;

			return ret;
		}
	}

	public class ProbeStatus : ICustomType
	{
		public uint GlobalCrc { get; set; }
		public int Version { get; set; }
	}

	public class RadioConfiguration : ICustomType
	{
		public ushort RadioAddress { get; set; }

		public ushort ReceiverRadioAddress { get; set; }
	}

	/// <summary>
	/// Receiver settings, with each flag mask stored as an enum and mirrored by a byte property.
	/// </summary>
	public class ReceiverConfiguration : ICustomType
	{
		public ReceiverAlarmFlags AlarmLedMask { get; set; }

		/// <summary>
		/// Casts in both directions, so setting this byte changes AlarmLedMask and the reverse. Any
		/// byte is accepted, including bit patterns that match no named flag. The relay and
		/// configuration byte views work the same way.
		/// </summary>
		public byte AlarmLedMaskToByte
		{
			get
			{
				return (byte)AlarmLedMask;
			}
			set
			{
				AlarmLedMask = (ReceiverAlarmFlags)value;
			}
		}

		public ReceiverAlarmFlags AlarmRelayMask { get; set; }

		public byte AlarmRelayMaskToByte
		{
			get
			{
				return (byte)AlarmRelayMask;
			}
			set
			{
				AlarmRelayMask = (ReceiverAlarmFlags)value;
			}
		}

		/// <summary>
		/// A new receiver starts with the AutoPairingAllowed flag.
		/// </summary>
		public ReceiverConfigurationFlags ConfigurationMask { get; set; } = ReceiverConfigurationFlags.AutoPairingAllowed;

		public byte ConfigurationMaskToByte
		{
			get
			{
				return (byte)ConfigurationMask;
			}
			set
			{
				ConfigurationMask = (ReceiverConfigurationFlags)value;
			}
		}

		public string Name { get; set; } = string.Empty;

		public byte NoAnswerAttempt { get; set; } = 5;

        private const int MaxCategory = 3;

        public ReceiverMode Mode { get; set; }
    }

    /// <summary>
    /// Holds only the receiver configuration date, using the same Utc relabelling as
    /// ProbeConfigurationReadOnly.
    /// </summary>
    public class ReceiverConfigurationReadOnly : ICustomType
    {
        //EpochTime
        public DateTime Date
        {
            get
            {
                return date;
            }

            set
            {
                date = value;
                date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }

        private DateTime date = CTimeConverter.ConvertCTime( 0 );
    }

	/// <summary>
	/// One probe reading for remote display: serial number, channel, alarm byte, value, name and
	/// unit.
	/// </summary>
	public class RemoteDisplayMeasurement : ICustomType
	{
		[NonSerialized]
		public const int Size = 190;

		public byte AlarmStatus { get; set; }

		public byte Channel { get; set; }

		public Lg3Float LastMeasurement { get; set; }

		public string Name { get; set; }

		public uint ProbeSerialNumber { get; set; }

		public string Unit { get; set; }

		/// <summary>
		/// Writes one " Field:value" line per property, with no newline after the last.
		/// LastMeasurement is printed through ToFloat rather than through its own text form.
		/// </summary>
		public string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.AppendLine(" ProbeSerialNumber:" + ProbeSerialNumber);
			sb.AppendLine(" AlarmStatus:" + AlarmStatus);
			sb.AppendLine(" LastMeasurement:" + LastMeasurement.ToFloat());
			sb.AppendLine(" Channel:" + Channel);
			sb.AppendLine(" Name:" + Name);
			sb.Append(" Unit:" + Unit);
			return sb.ToString();
		}
	}

	/// <summary>
	/// Collects a list of strings that starts empty. Unlike the other types here, it does not
	/// implement ICustomType.
	/// </summary>
	public class TelitOutputCommands
	{
		public List<string> Data { get; set; } = new List<string>();
	}

	/// <summary>
	/// Holds the transmitter configuration date, written to XML as the attribute "date", plus
	/// reserved bytes. Date follows the same Utc relabelling as the other read-only types.
	/// </summary>
	public class TransmitterConfigReadOnly : ICustomType
	{
		//EpochTime
		[XmlAttribute("date")]
		public DateTime Date
		{
			get
			{
				return date;
			}

			set
			{
				date = value;
				date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
			}
		}

		/// <summary>
		/// Prints only the date, using DateTime's default format for the current culture.
		/// </summary>
		public override string ToString()
		{
			return date.ToString();
		}

		private DateTime date = CTimeConverter.ConvertCTime(0);

		public byte[] Reserved { get; set; } = new byte[0];
	}

	/// <summary>
	/// Transmitter settings, each mapped to an XML attribute name. The three SpontaneousAlarmsFlag
	/// masks hold the actual values, and the byte and int properties are conversions serialized
	/// under the attribute names.
	/// </summary>
	public class TransmitterConfiguration : ICustomType
	{
		/// <summary>
		/// Casts in both directions like the receiver's byte views, so AlarmLedHeadupEnable and
		/// this byte always agree.
		/// </summary>
		[XmlAttribute("LedHeadupEnable")]
		public byte AlarmLedHeadupEnableToByte
		{
			get
			{
				return (byte)AlarmLedHeadupEnable;
			}
			set
			{
				AlarmLedHeadupEnable = (SpontaneousAlarmsFlag)value;
			}
		}

		[XmlAttribute("AlarmRelayMask")]
		public byte AlarmRelayMaskToByte
		{
			get
			{
				return (byte)AlarmRelayMask;
			}
			set
			{
				AlarmRelayMask = (SpontaneousAlarmsFlag)value;
			}
		}

		[XmlAttribute("AlarmReloadInterval")]
		public byte AlarmReloadInterval { get; set; } = 10;

		[XmlAttribute("AutoPairingThreshold")]
		public byte AutoPairingThreshold { get; set; } = 3;

		[XmlAttribute("AutoPairingTimeout")]
		public byte AutoPairingTimeout { get; set; } = 5;

		[XmlAttribute("Mode")]
		public TransmitterMode Mode { get; set; } = TransmitterMode.ACQUISITION;

		[XmlAttribute("ModePrevious")]
		public TransmitterMode ModePrevious { get; set; } = TransmitterMode.ACQUISITION;

		[XmlAttribute("name")]
		public string Name { get; set; } = "LABGUARD3";

		[XmlAttribute("LedBacklightEnable")]
		public bool PermanentLedBacklight { get; set; } = true;

		[XmlAttribute("PowerAlarmEnable")]
		public bool PowerAlarmEnable { get; set; } = true;

		[XmlAttribute("PowerSwitchEnable")]
		public bool PowerSwitchEnable { get; set; } = true;

		[XmlAttribute("RadioAlwaysKeepAlive")]
		public bool RadioAlwaysKeepAlive { get; set; }

		public byte[] Reserved { get; set; } = new byte[0];

		[XmlAttribute("SpontaneousAttempt")]
		public byte SpontaneousAttempt { get; set; } = 3;

		[XmlAttribute("SpontaneousNoAnswerAttempt")]
		public byte SpontaneousNoAnswerAttempt { get; set; } = 3;

		[XmlAttribute("SpontaneousSendEventsOnUsb")]
		public bool SpontaneousSendEventsOnUsb { get; set; }

		/// <summary>
		/// Exposed as an int but passed through a byte. The getter widens the mask's byte form, and
		/// the setter keeps only the low eight bits before casting to the flags enum; for example,
		/// 0x1FF becomes 0xFF and 256 becomes 0.
		/// </summary>
		[XmlAttribute("SpontaneousTransmissionMask")]
		public int SpontaneousTransmissionMaskToInt
		{
			get
			{
				return (byte)SpontaneousTransmissionAlarmMask;
			}
			set
			{
				SpontaneousTransmissionAlarmMask = (SpontaneousAlarmsFlag)(byte)(value);
			}
		}

        /// <summary>
        /// All three masks start with the same five flags, so the spontaneous transmission, head-up
        /// LED and relay masks are identical until one of them is changed.
        /// </summary>
        public SpontaneousAlarmsFlag SpontaneousTransmissionAlarmMask { get; set; } = SpontaneousAlarmsFlag.LowHigh | SpontaneousAlarmsFlag.LowHighTemporised | SpontaneousAlarmsFlag.MemoryFull | SpontaneousAlarmsFlag.ProbeLost | SpontaneousAlarmsFlag.MainSupplyLost;

        public SpontaneousAlarmsFlag AlarmLedHeadupEnable { get; set; } = SpontaneousAlarmsFlag.LowHigh | SpontaneousAlarmsFlag.LowHighTemporised | SpontaneousAlarmsFlag.MemoryFull | SpontaneousAlarmsFlag.ProbeLost | SpontaneousAlarmsFlag.MainSupplyLost;

        public SpontaneousAlarmsFlag AlarmRelayMask { get; set; } = SpontaneousAlarmsFlag.LowHigh | SpontaneousAlarmsFlag.LowHighTemporised | SpontaneousAlarmsFlag.MemoryFull | SpontaneousAlarmsFlag.ProbeLost | SpontaneousAlarmsFlag.MainSupplyLost;

        [XmlAttribute("SpontaneousTransmissionPeriod")]
        public ushort SpontaneousTransmissionPeriod { get; set; } = 1;

        [XmlAttribute("StandbyEnable")]
        public bool StandbyEnable { get; set; }

        [XmlAttribute("WakeupDelay")]
        public byte WakeupDelay { get; set; }
    }

    /// <summary>
    /// Holds a transmitter's Rssi byte, transmission period and alarm state.
    /// </summary>
    public class TransmitterEventStatus : ICustomType
	{
		public byte Rssi { get; set; }

		public ushort TransmissionPeriod { get; set; }

		public TransmitterAlarmType TransmitterState { get; set; }
	}

	public class TransmitterStatus : ICustomType
	{

		public BatteryLevel BatteryLevel { get; set; }

		public bool PowerStatus { get; set; }

		/// <summary>
		/// Starts as an array of eight ChannelStatus entries, indexed 0 to 7.
		/// </summary>
		public ChannelStatus[] ProbeStatus { get; set; } = new ChannelStatus[8];
	}
}
