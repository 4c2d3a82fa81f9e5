/*
 * Holds a Labguard probe configuration as twenty binary field objects: alarm recall, analog high
 * and low references and values, averaging, uncertainty settings, cycle parameters, digits, three
 * labels, a memory rotation flag, a planning and a list of programs. Constructors build it from a
 * payload, explicit values, built-in defaults, a driver ProbeConfiguration, another instance or a
 * BinLabguardProbeConfigOld. The explicit-value, default and driver constructors go through Init,
 * while the copy and old-format constructors assign the fields directly. Every constructor
 * finishes with RegisterAll after all fields are assigned, and only the payload constructor calls
 * Read.
 */
namespace PeldeLin.Common.Binary.DeviceConfig
{
    using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
    using PeldeLin.Binary;
    using System.Collections.Generic;

    public class BinLabguardProbeConfig : AbstractBin
    {
        #region "Properties"

        /// <summary>
        /// Most properties have private setters, so they are set only inside this class.
        /// CustomUncertainty, UncertaintyMethod and Unit also have public setters.
        /// </summary>
        public BinByte AlarmRecall { get; private set; }

        public BinLbg3Float AnalogHighReference { get; private set; }

        public BinLbg3Float AnalogHighValue { get; private set; }

        public BinLbg3Float AnalogLowReference { get; private set; }

        public BinLbg3Float AnalogLowValue { get; private set; }

        public BinByte Average { get; private set; }

        public BinLbg3Float CustomUncertainty { get; set; }

        public BinLbg3Float StandardUncertainty { get; private set; }

        public BinEnumByte<UncertaintyMethod> UncertaintyMethod { get; set; }

        public BinLbg3Float CycleF0t { get; private set; }

        public BinByte CycleF0z { get; private set; }

        public BinLbg3Float CycleThldStop { get; private set; }

        public BinByte Digit { get; private set; }

        public BinLbgLabel Location { get; private set; }

        public BinByte MathOperator { get; private set; }

        public BinBoolean MemoryRotation { get; private set; }

        public BinLbgLabel Name { get; private set; }

        public BinLbgLabel Unit { get; set; }

        public BinLbgPlanning Planning { get; private set; }

        /// <summary>
        /// In the default, driver and old-format constructors, each BinLbgProgram is built with its
        /// list position as its first argument.
        /// </summary>
        public BinListWithByteSize<BinLbgProgram> Programs { get; private set; }

        #endregion

        /// <summary>
        /// Starts every field with its parameterless constructor and registers them, and only then
        /// lets Read fill them from the payload.
        /// </summary>
        public BinLabguardProbeConfig(byte[] payload)
        {
            // Create probe configurarion object and set empty value (just initializing)
            this.AlarmRecall = new BinByte();
            this.AnalogHighReference = new BinLbg3Float();
            this.AnalogHighValue = new BinLbg3Float();
            this.AnalogLowReference = new BinLbg3Float();
            this.AnalogLowValue = new BinLbg3Float();
            this.Average = new BinByte();
            this.CustomUncertainty = new BinLbg3Float();
            this.StandardUncertainty = new BinLbg3Float();
            this.UncertaintyMethod = new BinEnumByte<UncertaintyMethod>();
            this.CycleF0t = new BinLbg3Float();
            this.CycleF0z = new BinByte();
            this.CycleThldStop = new BinLbg3Float();
            this.Digit = new BinByte();
            this.Location = new BinLbgLabel();
            this.MathOperator = new BinByte();
            this.MemoryRotation = new BinBoolean();
            this.Name = new BinLbgLabel();
            this.Unit = new BinLbgLabel();
            this.Planning = new BinLbgPlanning();
            // Programs starts as an empty list, so its contents come only from the payload.
            this.Programs = new BinListWithByteSize<BinLbgProgram>();

            this.RegisterAll();
            this.Read(payload);
        }

        /// <summary>
        /// Passes a fresh BinLbgPlanning and wraps program0 in a one-element list, so a
        /// configuration built this way has a single program.
        /// </summary>
        public BinLabguardProbeConfig(byte alarmRecall, float analogHighReference, float analogHighValue, float analogLowReference, float analogLowValue, byte average, float customUncertainty, float standardUncertainty, UncertaintyMethod uncertaintyMethod, float cycleF0t, byte cycleF0z, float cycleThldStop, byte digit, string location, byte mathOperator, bool memoryRotation, string name, string unit, BinLbgProgram program0)
        {
            // Create probe configurarion object with sender parameters values
            this.Init(alarmRecall, analogHighReference, analogHighValue, analogLowReference, analogLowValue, average, customUncertainty, standardUncertainty, uncertaintyMethod, cycleF0t, cycleF0z, cycleThldStop, digit, location, mathOperator, memoryRotation, name, unit, new BinLbgPlanning(), new List<BinLbgProgram> { program0 });

            // Init only assigned the fields; registration happens here.
            this.RegisterAll();
        }

        /// <summary>
        /// Builds a default configuration with three programs indexed 0, 1 and 2.
        /// </summary>
        public BinLabguardProbeConfig()
        {
            // After the index, all three programs receive the same literal arguments, so they
            // differ only in their index.
            var fakeLbgProgramList = new List<BinLbgProgram>()
                                         {
                                             new BinLbgProgram(
                                                 0,
                                                 false,
                                                 CyclePhase.NONE,
                                                 0.00f,
                                                 0,
                                                 300,
                                                 3,
                                                 28.00f,
                                                 9,
                                                 28.00f,
                                                 18.00f,
                                                 9,
                                                 18.00f,
                                                 23.00f),
                                             new BinLbgProgram(
                                                 1,
                                                 false,
                                                 CyclePhase.NONE,
                                                 0.00f,
                                                 0,
                                                 300,
                                                 3,
                                                 28.00f,
                                                 9,
                                                 28.00f,
                                                 18.00f,
                                                 9,
                                                 18.00f,
                                                 23.00f),
                                             new BinLbgProgram(
                                                 2,
                                                 false,
                                                 CyclePhase.NONE,
                                                 0.00f,
                                                 0,
                                                 300,
                                                 3,
                                                 28.00f,
                                                 9,
                                                 28.00f,
                                                 18.00f,
                                                 9,
                                                 18.00f,
                                                 23.00f)
                                         };
            // Defaults are alarm recall 0xFF, NaN for every analog, uncertainty and cycle float,
            // the STANDARD uncertainty method, Digit 2, an empty location, memory rotation on,
            // name DEFAULT and unit °C. Planning is passed as null, so Init substitutes a new
            // BinLbgPlanning.
            this.Init(0xff, float.NaN, float.NaN, float.NaN, float.NaN, 0, float.NaN, float.NaN, Labguard3Driver.Lg3CommunicationObjects.CustomTypes.UncertaintyMethod.STANDARD, float.NaN, 0, float.NaN, 2, string.Empty, 0, true, "DEFAULT", "°C", null, fakeLbgProgramList);
            this.RegisterAll();
        }

        public BinLabguardProbeConfig(ProbeConfiguration pConfig)
        {
            var binLbgProgramList = new List<BinLbgProgram>();
            // The byte loop counter is passed as each program's index, so program i of the driver
            // configuration becomes BinLbgProgram i.
            for (byte i = 0; i < pConfig.Program.Length; i++)
            {
                binLbgProgramList.Add(new BinLbgProgram(i, pConfig.Program[i]));
            }

            // Most floats come from the driver's properties ending in Float, while CycleThldStop
            // is converted with ToFloat. The planning is wrapped in a new BinLbgPlanning built
            // from pConfig.Planning.
            this.Init(pConfig.AlarmRecall, pConfig.AnalogHighReferenceFloat, pConfig.AnalogHighValueFloat, pConfig.AnalogLowReferenceFloat, pConfig.AnalogLowValueFloat, pConfig.Average, pConfig.CustomUncertaintyFloat, pConfig.StandardUncertaintyFloat, pConfig.UncertaintyMethod, pConfig.CycleF0tFloat, pConfig.CycleF0z, pConfig.CycleThldStop.ToFloat(), pConfig.Digit, pConfig.Location, pConfig.MathOperator, pConfig.MemoryRotation, pConfig.Name, pConfig.Unit, new BinLbgPlanning(pConfig.Planning), binLbgProgramList);
            this.RegisterAll();
        }

        private void RegisterAll()
        {
            // Register receives the fields in the same order as the property declarations, and
            // every constructor relies on this single list.
            this.Register(this.AlarmRecall, this.AnalogHighReference, this.AnalogHighValue, this.AnalogLowReference, this.AnalogLowValue, this.Average, this.CustomUncertainty, this.StandardUncertainty, this.UncertaintyMethod, this.CycleF0t, this.CycleF0z, this.CycleThldStop, this.Digit, this.Location, this.MathOperator, this.MemoryRotation, this.Name, this.Unit, this.Planning, this.Programs);
        }

        /// <summary>
        /// Init assigns fields but does not register them, so each caller must call RegisterAll
        /// afterwards, as the three constructors that use it do.
        /// </summary>
        private void Init(byte alarmRecall, float analogHighReference, float analogHighValue, float analogLowReference, float analogLowValue, byte average, float customUncertainty, float standardUncertainty, UncertaintyMethod uncertaintyMethod, float cycleF0t, byte cycleF0z, float cycleThldStop, byte digit, string location, byte mathOperator, bool memoryRotation, string name, string unit, BinLbgPlanning planning, List<BinLbgProgram> programs)
        {
            this.AlarmRecall = new BinByte(alarmRecall);
            this.AnalogHighReference = new BinLbg3Float(analogHighReference);
            this.AnalogHighValue = new BinLbg3Float(analogHighValue);
            this.AnalogLowReference = new BinLbg3Float(analogLowReference);
            this.AnalogLowValue = new BinLbg3Float(analogLowValue);
            this.Average = new BinByte(average);
            this.CustomUncertainty = new BinLbg3Float(customUncertainty);
            this.StandardUncertainty = new BinLbg3Float(standardUncertainty);
            this.UncertaintyMethod = new BinEnumByte<UncertaintyMethod>(uncertaintyMethod);
            this.CycleF0t = new BinLbg3Float(cycleF0t);
            this.CycleF0z = new BinByte(cycleF0z);
            this.CycleThldStop = new BinLbg3Float(cycleThldStop);
            this.Digit = new BinByte(digit);
            this.Location = new BinLbgLabel(location);
            this.MathOperator = new BinByte(mathOperator);
            this.MemoryRotation = new BinBoolean(memoryRotation);
            this.Name = new BinLbgLabel(name);
            this.Unit = new BinLbgLabel(unit);
            // A null planning, as the parameterless constructor passes, is replaced by an empty
            // BinLbgPlanning, so Planning is never null after Init.
            if (planning != null)
            {
                this.Planning = planning;
            }
            else
            {
                this.Planning = new BinLbgPlanning();
            }

            // The programs list is passed to BinListWithByteSize; for example, the default
            // constructor's three entries arrive here as one list.
            this.Programs = new BinListWithByteSize<BinLbgProgram>(programs);
        }

        /// <summary>
        /// Rebuilds each field from the source's plain values (FloatValue, Value, LabelString or a
        /// byte cast) instead of reusing the source's field objects.
        /// </summary>
        public BinLabguardProbeConfig(BinLabguardProbeConfig binLabguardProbe)
        {
            // AlarmRecall and Average are read through an explicit byte cast, while the other byte
            // fields use Value.
            this.AlarmRecall = new BinByte((byte)binLabguardProbe.AlarmRecall);
            this.AnalogHighReference = new BinLbg3Float(binLabguardProbe.AnalogHighReference.FloatValue);
            this.AnalogHighValue = new BinLbg3Float(binLabguardProbe.AnalogHighValue.FloatValue);
            this.AnalogLowReference = new BinLbg3Float(binLabguardProbe.AnalogLowReference.FloatValue);
            this.AnalogLowValue = new BinLbg3Float(binLabguardProbe.AnalogLowValue.FloatValue);
            this.Average = new BinByte((byte)binLabguardProbe.Average);
            this.CustomUncertainty = new BinLbg3Float(binLabguardProbe.CustomUncertainty.FloatValue);
            this.StandardUncertainty = new BinLbg3Float(binLabguardProbe.StandardUncertainty.FloatValue);
            this.UncertaintyMethod = new BinEnumByte<UncertaintyMethod>(binLabguardProbe.UncertaintyMethod.Value);
            this.CycleF0t = new BinLbg3Float(binLabguardProbe.CycleF0t.FloatValue);
            this.CycleF0z = new BinByte(binLabguardProbe.CycleF0z.Value);
            this.CycleThldStop = new BinLbg3Float(binLabguardProbe.CycleThldStop.FloatValue);
            this.Digit = new BinByte(binLabguardProbe.Digit.Value);
            this.Location = new BinLbgLabel(binLabguardProbe.Location.LabelString);
            this.MathOperator = new BinByte(binLabguardProbe.MathOperator.Value);
            this.MemoryRotation = new BinBoolean(binLabguardProbe.MemoryRotation.Value);
            this.Name = new BinLbgLabel(binLabguardProbe.Name.LabelString);
            this.Unit = new BinLbgLabel(binLabguardProbe.Unit.LabelString);
            // Planning is rebuilt from the source's Planning.Value.
            this.Planning = new BinLbgPlanning(binLabguardProbe.Planning.Value);
            // Programs is built from the source's Items; the BinLbgProgram entries are not
            // reconstructed here.
            this.Programs = new BinListWithByteSize<BinLbgProgram>(binLabguardProbe.Programs.Items);

            this.RegisterAll();
        }

        /// <summary>
        /// Converts an old-format configuration, copying the scalar and label fields value by value
        /// as the copy constructor does.
        /// </summary>
        public BinLabguardProbeConfig(BinLabguardProbeConfigOld binLabguardProbeOld)
        {
            this.AlarmRecall = new BinByte((byte)binLabguardProbeOld.AlarmRecall);
            this.AnalogHighReference = new BinLbg3Float(binLabguardProbeOld.AnalogHighReference.FloatValue);
            this.AnalogHighValue = new BinLbg3Float(binLabguardProbeOld.AnalogHighValue.FloatValue);
            this.AnalogLowReference = new BinLbg3Float(binLabguardProbeOld.AnalogLowReference.FloatValue);
            this.AnalogLowValue = new BinLbg3Float(binLabguardProbeOld.AnalogLowValue.FloatValue);
            this.Average = new BinByte((byte)binLabguardProbeOld.Average);
            this.CustomUncertainty = new BinLbg3Float(binLabguardProbeOld.CustomUncertainty.FloatValue);
            this.StandardUncertainty = new BinLbg3Float(binLabguardProbeOld.StandardUncertainty.FloatValue);
            this.UncertaintyMethod = new BinEnumByte<UncertaintyMethod>(binLabguardProbeOld.UncertaintyMethod.Value);
            this.CycleF0t = new BinLbg3Float(binLabguardProbeOld.CycleF0t.FloatValue);
            this.CycleF0z = new BinByte(binLabguardProbeOld.CycleF0z.Value);
            this.CycleThldStop = new BinLbg3Float(binLabguardProbeOld.CycleThldStop.FloatValue);
            this.Digit = new BinByte(binLabguardProbeOld.Digit.Value);
            this.Location = new BinLbgLabel(binLabguardProbeOld.Location.LabelString);
            this.MathOperator = new BinByte(binLabguardProbeOld.MathOperator.Value);
            this.MemoryRotation = new BinBoolean(binLabguardProbeOld.MemoryRotation.Value);
            this.Name = new BinLbgLabel(binLabguardProbeOld.Name.LabelString);
            this.Unit = new BinLbgLabel(binLabguardProbeOld.Unit.LabelString);
            // The old configuration's planning is not read, so Planning always starts as an empty
            // BinLbgPlanning.
            this.Planning = new BinLbgPlanning();
            var binLbgProgramList = new List<BinLbgProgram>();
            // Each old program is converted with its position as a byte index, as in the driver
            // constructor.
            for (byte i = 0; i < binLabguardProbeOld.Programs.Items.Count; i++)
            {
                binLbgProgramList.Add(new BinLbgProgram(i, binLabguardProbeOld.Programs.Items[i]));
            }

            // RegisterAll runs last, once Programs is assigned, so all twenty fields exist when
            // they are registered.
            this.Programs = new BinListWithByteSize<BinLbgProgram>(binLbgProgramList);
            this.RegisterAll();
        }
    }
}
