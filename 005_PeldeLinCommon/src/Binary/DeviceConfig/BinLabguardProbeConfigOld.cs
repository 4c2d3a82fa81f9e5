/*
 * Holds an older-layout probe configuration as a series of typed binary parts: one property per
 * setting, plus a list of programs. Each constructor fills every part and passes them to Register
 * through RegisterAll in one fixed order. The bytes constructor creates empty parts and then reads
 * the payload into them. The other constructors build parts from plain values, from a
 * ProbeConfiguration, from defaults or from another instance. Init and RegisterAll are the shared
 * path for every constructor except the bytes and copy constructors.
 */
using PeldeLin.Binary;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;

namespace PeldeLin.Common.Binary.DeviceConfig
{
    public class BinLabguardProbeConfigOld : AbstractBin
    {
        public BinByte AlarmRecall { get; private set; }
        public BinLbg3Float AnalogHighReference { get; private set; }
        public BinLbg3Float AnalogHighValue { get; private set; }
        public BinLbg3Float AnalogLowReference { get; private set; }
        public BinLbg3Float AnalogLowValue { get; private set; }
        public BinByte Average { get; private set; }
        public BinLbg3Float CustomUncertainty { get; private set; }
        public BinLbg3Float StandardUncertainty { get; private set; }
        /// <summary>
        /// The property has the same name as the enum type it wraps. Inside this class, a bare
        /// UncertaintyMethod in an expression binds to the property, not to the enum.
        /// </summary>
        public BinEnumByte<UncertaintyMethod> UncertaintyMethod { get; private set; }
        public BinLbg3Float CycleF0t { get; private set; }
        public BinByte CycleF0z { get; private set; }
        public BinLbg3Float CycleThldStop { get; private set; }
        public BinByte Digit { get; private set; }
        public BinLbgLabel Location { get; private set; }
        public BinByte MathOperator { get; private set; }
        public BinBoolean MemoryRotation { get; private set; }
        public BinLbgLabel Name { get; private set; }
        public BinLbgLabel Unit { get; private set; }

        /// <summary>
        /// Programs is the only part whose length depends on its content, and it is registered
        /// last.
        /// </summary>
        public BinListWithByteSize<BinLbgProgramOld> Programs { get; private set; }

        /// <summary>
        /// Parts must exist as empty instances before RegisterAll, because Register is given
        /// whatever objects the properties hold at that moment. Read then runs over the parts just
        /// registered.
        /// </summary>
        public BinLabguardProbeConfigOld(byte[] payload)
        {
            AlarmRecall = new BinByte();
            AnalogHighReference = new BinLbg3Float();
            AnalogHighValue = new BinLbg3Float();
            AnalogLowReference = new BinLbg3Float();
            AnalogLowValue = new BinLbg3Float();
            Average = new BinByte();
            CustomUncertainty = new BinLbg3Float();
            StandardUncertainty = new BinLbg3Float();
            UncertaintyMethod = new BinEnumByte<UncertaintyMethod>();
            CycleF0t = new BinLbg3Float();
            CycleF0z = new BinByte();
            CycleThldStop = new BinLbg3Float();
            Digit = new BinByte();
            Location = new BinLbgLabel();
            MathOperator = new BinByte();
            MemoryRotation = new BinBoolean();
            Name = new BinLbgLabel();
            Unit = new BinLbgLabel();
            Programs = new BinListWithByteSize<BinLbgProgramOld>();

            RegisterAll();

            Read(payload);
        }

        /// <summary>
        /// The single program is wrapped in a one-element list, so a configuration built here
        /// always has exactly one program.
        /// </summary>
        public BinLabguardProbeConfigOld(byte alarmRecall,
                                      float analogHighReference,
                                      float analogHighValue,
                                      float analogLowReference,
                                      float analogLowValue,
                                      byte average,
                                      float customUncertainty,
                                      float standardUncertainty,
                                      UncertaintyMethod uncertaintyMethod,
                                      float cycleF0t,
                                      byte cycleF0z,
                                      float cycleThldStop,
                                      byte digit,
                                      string location,
                                      byte mathOperator,
                                      bool memoryRotation,
                                      string name,
                                      string unit,
                                      BinLbgProgramOld program0)
        {
            // Init builds every part and already calls RegisterAll before returning.
            Init(alarmRecall,
                 analogHighReference,
                 analogHighValue,
                 analogLowReference,
                 analogLowValue,
                 average,
                 customUncertainty,
                 standardUncertainty,
                 uncertaintyMethod,
                 cycleF0t,
                 cycleF0z,
                 cycleThldStop,
                 digit,
                 location,
                 mathOperator,
                 memoryRotation,
                 name,
                 unit,
                 new List<BinLbgProgramOld> { program0 });

            RegisterAll();
        }

        /// <summary>
        /// Builds the default configuration. Every analog, uncertainty and cycle float is NaN,
        /// AlarmRecall is 255 and Digit is 2. Location is empty, MemoryRotation is true, Name is
        /// "DEFAULT" and Unit is "°C".
        /// </summary>
        public BinLabguardProbeConfigOld()
        {
            // The default program list holds one program built from fixed arguments.
            List<BinLbgProgramOld> programs = new List<BinLbgProgramOld> {
                new BinLbgProgramOld(true, 0, 0, 0, 300, 3, 28, 9, 28, 18, 9, 18, 23)
            };

            // The enum value is written with its full namespace because UncertaintyMethod.STANDARD
            // would resolve to the property declared above. This constructor has no RegisterAll
            // call of its own and relies on the one at the end of Init.
            Init(255,
                 float.NaN,
                 float.NaN,
                 float.NaN,
                 float.NaN,
                 0,
                 float.NaN,
                 float.NaN,
                 Labguard3Driver.Lg3CommunicationObjects.CustomTypes.UncertaintyMethod.STANDARD,
                 float.NaN,
                 0,
                 float.NaN,
                 2,
                 string.Empty,
                 0,
                 true,
                 "DEFAULT",
                 "°C",
                 programs);
        }

        /// <summary>
        /// Converts a driver-side ProbeConfiguration, including all of its programs, into binary
        /// parts.
        /// </summary>
        public BinLabguardProbeConfigOld(ProbeConfiguration pConfig)
        {
            List<BinLbgProgramOld> progs = new List<BinLbgProgramOld>();

            // Programs are converted one by one in source order, so an empty Program collection
            // yields an empty Programs list.
            foreach (ProbeProgram p in pConfig.Program)
            {
                progs.Add(new BinLbgProgramOld(p));
            }

            // Most floats come from the source's *Float properties. CycleThldStop is converted
            // with ToFloat() on its own value instead.
            Init(pConfig.AlarmRecall,
                 pConfig.AnalogHighReferenceFloat,
                 pConfig.AnalogHighValueFloat,
                 pConfig.AnalogLowReferenceFloat,
                 pConfig.AnalogLowValueFloat,
                 pConfig.Average,
                 pConfig.CustomUncertaintyFloat,
                 pConfig.StandardUncertaintyFloat,
                 pConfig.UncertaintyMethod,
                 pConfig.CycleF0tFloat,
                 pConfig.CycleF0z,
                 pConfig.CycleThldStop.ToFloat(),
                 pConfig.Digit,
                 pConfig.Location,
                 pConfig.MathOperator,
                 pConfig.MemoryRotation,
                 pConfig.Name,
                 pConfig.Unit,
                 progs);
            RegisterAll();
        }

        /// <summary>
        /// The array lists the parts in the same order as the property declarations. A new part
        /// takes effect only if it is added here, at the matching position.
        /// </summary>
        void RegisterAll()
        {
            Register(new IBinReadableWritable[] {
                AlarmRecall,
                AnalogHighReference,
                AnalogHighValue,
                AnalogLowReference,
                AnalogLowValue,
                Average,
                CustomUncertainty,
                StandardUncertainty,
                UncertaintyMethod,
                CycleF0t,
                CycleF0z,
                CycleThldStop,
                Digit,
                Location,
                MathOperator,
                MemoryRotation,
                Name,
                Unit,
                Programs });
        }


        /// <summary>
        /// Replaces every part with a new one holding the given value, then registers them all.
        /// Callers that go through Init therefore do not need their own RegisterAll call.
        /// </summary>
        void Init(byte alarmRecall,
                                      float analogHighReference,
                                      float analogHighValue,
                                      float analogLowReference,
                                      float analogLowValue,
                                      byte average,
                                      float customUncertainty,
                                      float standardUncertainty,
                                      UncertaintyMethod uncertaintyMethod,
                                      float cycleF0t,
                                      byte cycleF0z,
                                      float cycleThldStop,
                                      byte digit,
                                      string location,
                                      byte mathOperator,
                                      bool memoryRotation,
                                      string name,
                                      string unit,
                                      List<BinLbgProgramOld> programs)
        {
            AlarmRecall = new BinByte(alarmRecall);
            AnalogHighReference = new BinLbg3Float(analogHighReference);
            AnalogHighValue = new BinLbg3Float(analogHighValue);
            AnalogLowReference = new BinLbg3Float(analogLowReference);
            AnalogLowValue = new BinLbg3Float(analogLowValue);
            Average = new BinByte(average);
            CustomUncertainty = new BinLbg3Float(customUncertainty);
            StandardUncertainty = new BinLbg3Float(standardUncertainty);
            UncertaintyMethod = new BinEnumByte<UncertaintyMethod>(uncertaintyMethod);
            CycleF0t = new BinLbg3Float(cycleF0t);
            CycleF0z = new BinByte(cycleF0z);
            CycleThldStop = new BinLbg3Float(cycleThldStop);
            Digit = new BinByte(digit);
            Location = new BinLbgLabel(location);
            MathOperator = new BinByte(mathOperator);
            MemoryRotation = new BinBoolean(memoryRotation);
            Name = new BinLbgLabel(name);
            Unit = new BinLbgLabel(unit);
            Programs = new BinListWithByteSize<BinLbgProgramOld>(programs);

            RegisterAll();
        }

        /// <summary>
        /// Builds new parts from the source's values instead of reusing the source's part objects.
        /// Programs is a new list wrapper built from the source's Items.
        /// </summary>
        public BinLabguardProbeConfigOld(BinLabguardProbeConfigOld binLabguardProbe)
        {
            // AlarmRecall and Average are read through an explicit byte conversion. The other byte
            // parts are read through Value.
            AlarmRecall = new BinByte((byte)binLabguardProbe.AlarmRecall);
            AnalogHighReference = new BinLbg3Float(binLabguardProbe.AnalogHighReference.FloatValue);
            AnalogHighValue = new BinLbg3Float(binLabguardProbe.AnalogHighValue.FloatValue);
            AnalogLowReference = new BinLbg3Float(binLabguardProbe.AnalogLowReference.FloatValue);
            AnalogLowValue = new BinLbg3Float(binLabguardProbe.AnalogLowValue.FloatValue);
            Average = new BinByte((byte)binLabguardProbe.Average);
            CustomUncertainty = new BinLbg3Float(binLabguardProbe.CustomUncertainty.FloatValue);
            StandardUncertainty = new BinLbg3Float(binLabguardProbe.StandardUncertainty.FloatValue);
            UncertaintyMethod = new BinEnumByte<UncertaintyMethod>(binLabguardProbe.UncertaintyMethod.Value);
            CycleF0t = new BinLbg3Float(binLabguardProbe.CycleF0t.FloatValue);
            CycleF0z = new BinByte(binLabguardProbe.CycleF0z.Value);
            CycleThldStop = new BinLbg3Float(binLabguardProbe.CycleThldStop.FloatValue);
            Digit = new BinByte(binLabguardProbe.Digit.Value);
            Location = new BinLbgLabel(binLabguardProbe.Location.LabelString);
            MathOperator = new BinByte(binLabguardProbe.MathOperator.Value);
            MemoryRotation = new BinBoolean(binLabguardProbe.MemoryRotation.Value);
            Name = new BinLbgLabel(binLabguardProbe.Name.LabelString);
            Unit = new BinLbgLabel(binLabguardProbe.Unit.LabelString);
            Programs = new BinListWithByteSize<BinLbgProgramOld>(binLabguardProbe.Programs.Items);

            RegisterAll();
        }
    }
}
