/*
 * Converts between property-bearing objects and bit-packed byte frames, using ordered Parameter
 * lists that CommandLoader reads from an embedded XML description. Each parameter sits at a bit
 * offset equal to the summed bit sizes of the parameters before it. Encoding walks the parameters
 * and writes each matching property value at the running offset. Decoding reads at the same
 * offsets and assigns the properties. Types that are not ParameterType names are looked up as XML
 * custom types and handled recursively at the current offset, and the same size rules both place
 * fields and size the frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.CommandBuilder
{
    /// <summary>
    /// Class to build a frame
    /// </summary>
    public static class Builder
    {
        /// <summary>
        /// Gets the frame of a list of data.
        /// </summary>
        /// <param name="data">The command.</param>
        /// <param name="parameters">The structure of the command.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static byte[] GetFrame(object data, Parameter[] parameters)
        {
            // Addresses count bits, not bytes; the frame itself is allocated in whole bytes.
            int address = 0;
            // The frame is sized before writing so that every bit offset fits. For example, a Bool
            // plus an Lg3Float is 1 + 20 = 21 bits, which rounds up to 3 bytes.
            byte[] frame = new byte[GetSize(parameters)];
            return GetFrame(data, parameters, frame, address);
        }

        /// <summary>
        /// Gets the frame of a command.
        /// </summary>
        /// <param name="data">The command.</param>
        /// <param name="type">The type of the command from the xml.</param>
        /// <returns></returns>
        public static byte[] GetInputFrame(object data, string type)
        {
            // Parameters come from the command's Input list. An unknown command type gives null
            // parameters, which the size calculation does not accept.
            return GetFrame(data, CommandLoader.GetInputParameters(type));
        }

        /// <summary>
        /// Gets memory mapping of parameters.
        /// </summary>
        /// <param name="parameters">The list of parameters.</param>
        /// <returns></returns>
        public static string GetInputMemoryMapping(Parameter[] parameters)
        {
            // Builds one "Label;offset" line per parameter. The offset is in bits, because it is
            // advanced by the bit sizes from GetSize(Parameter).
            string str = string.Empty;
            int address = 0;

            foreach (var p in parameters)
            {
                // Example: Byte A, Uint16 B, Bool C give "A;0", "B;8" and "C;24", since each
                // offset is the running sum of the earlier sizes.
                str += p.Label + ";" + address + Environment.NewLine;
                // Resolves to the private Parameter overload, which returns bits. It throws for
                // types that have neither an explicit Size nor a standard size.
                address += GetSize(p);
            }

            return str;
        }

        /// <summary>
        /// Gets a memory mapping of an command.
        /// </summary>
        /// <param name="type">The type of the command.</param>
        /// <returns></returns>
        public static string GetMemoryMappingOfCommand(string type)
        {
            string str = string.Empty;
            Parameter[] parameters = CommandLoader.GetInputParameters(type);
            // The header sizes are in bytes, rounded up by GetSize(Parameter[]), while the lines
            // below them give bit offsets.
            str += "Input: " + GetSize(parameters) + " bytes" + Environment.NewLine;
            str += GetInputMemoryMapping(parameters);
            parameters = CommandLoader.GetOutputParameters(type);
            str += "Output: " + GetSize(parameters) + " bytes" + Environment.NewLine;
            // The output list is printed by the same mapping routine, because the mapping depends
            // only on the parameter list and not on direction.
            str += GetInputMemoryMapping(parameters);
            return str;
        }

        /// <summary>
        /// Gets the frame of a reply.
        /// </summary>
        /// <param name="data">The reply.</param>
        /// <param name="type">The type of the command from the xml.</param>
        /// <returns></returns>
        public static byte[] GetOutputFrame(object data, string type)
        {
            // Same as GetInputFrame, but it lays out the command's Output parameters.
            return GetFrame(data, CommandLoader.GetOutputParameters(type));
        }

        /// <summary>
        /// Method to receive a list of parameters total size.
        /// </summary>
        /// <param name="parameters">The list of parameters to be measered.</param>
        /// <returns></returns>
        public static int GetSize(Parameter[] parameters)
        {
            // Gets the total in bits first, so that several sub-byte fields such as Bool or 4-bit
            // values share bytes before any rounding.
            int total = GetSizeInBit(parameters);

            // Rounds up to whole bytes. For example, 21 bits gives 21 / 8 = 2 with a remainder, so
            // 3 bytes, and 16 bits gives exactly 2.
            return total % 8 == 0 ? total / 8 : (total / 8) + 1;
        }

        /// <summary>
        /// Gets the size of the parameters in bit.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static int GetSizeInBit(Parameter[] parameters)
        {
            // The method group binds to the private GetSize(Parameter), so each element
            // contributes its explicit Size or its standard bit size.
            return parameters.Sum(GetSize);
        }

        /// <summary>
        /// Gets a string of objects of the structure.
        /// </summary>
        /// <param name="command">The command or the reply.</param>
        /// <param name="parameters">The structure.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static string GetString(object command, Parameter[] parameters)
        {
            string str = string.Empty;
            // Uses the public instance properties of the runtime type as the source of values, in
            // parameter order rather than property order.
            PropertyInfo[] properties = command.GetType().GetProperties();
            foreach (var p in parameters)
            {
                bool found = false;
                for (int i = 0; i < properties.Length && !found; i++)
                {
                    // Label matching here is case-sensitive, unlike SetObjectFromFrame and the
                    // private GetFrame, which compare upper-cased names.
                    if (p.Label == properties[i].Name)
                    {
                        found = true;
                        object value = properties[i].GetValue(command, null);
                        str += properties[i].Name + ": " + value + Environment.NewLine;
                    }
                }

                // Every parameter must have a property with the same name; otherwise an Exception
                // with no message is thrown.
                if (!found)
                    throw new Exception();
            }

            return str;
        }

        /// <summary>
        /// Sets the command from frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="command">The command.</param>
        /// <param name="parameters">The parameters of the command.</param>
        public static void SetCommandFromFrame(byte[] frame, object command, Parameter[] parameters)
        {
            // Decoding starts at bit 0 of the frame.
            SetObjectFromFrame(frame, command, parameters, 0);
        }

        /// <summary>
        /// Sets a command from a frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="type">The type of the command from the xml.</param>
        /// <param name="command">The command.</param>
        public static void SetInputOfCommandFromFrame(byte[] frame, string type, object command)
        {
            // Reads the Input layout of the named command, so the frame must have been built with
            // that same layout.
            SetObjectFromFrame(frame, command, CommandLoader.GetInputParameters(type), 0);
        }

        /// <summary>
        /// Sets the object from a frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="data">The data.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="address">The address in the frame.</param>
        /// <exception cref="System.Exception"></exception>
        public static void SetObjectFromFrame(byte[] frame, object data, Parameter[] parameters, int address)
        {
            // Each parameter is matched to the first property whose name equals its label,
            // ignoring case. The value read at the current bit offset is then assigned to that
            // property.
            PropertyInfo[] properties = data.GetType().GetProperties();
            foreach (var p in parameters)
            {
                foreach (var d in properties)
                {
                    // A parameter with no matching property is skipped without advancing the
                    // address. The offsets of later parameters therefore depend on every earlier
                    // label having a property.
                    if (p.Label.ToUpper() == d.Name.ToUpper())
                    {
                        // Custom types recurse back into this method with the same address, so
                        // nested fields are read in place.
                        object result = ExtractParameterFromFrame(frame, p.Type, p.Size, address);
                        if (result != null)
                        {
                            d.SetValue(data, result, null);
                        }
                        else
                        {
                            // A null means the type had no read conversion, or it was a custom
                            // type with no XML structure. Decoding stops here rather than leaving
                            // the property unset.
                            throw new Exception("Property " + d.Name + " not set ");
                        }

                        // Advances by the explicit Size, or by the standard bit size when Size is
                        // -1. This must match GetSize(Parameter) so that reading and writing use
                        // the same offsets.
                        address += p.Size != -1 ? p.Size : GetStandardBitSize(p.Type);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the command from frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="type">The type of the command from the xml.</param>
        /// <param name="command">The command.</param>
        internal static void SetOutputOfCommandFromFrame(byte[] frame, string type, object command)
        {
            // Reads the Output layout of the named command into the given object.
            SetObjectFromFrame(frame, command, CommandLoader.GetOutputParameters(type), 0);
        }

        /// <summary>
        /// Builds an object.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="type">The type.</param>
        /// <param name="size">The size.</param>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        private static object ExtractParameterFromFrame(byte[] frame, string type, int size, int address)
        {
            // Yields a boxed ParameterType when the name parses, or null, which marks the name as
            // a custom type.
            object dataType = GetDataType(type);
            if (dataType != null)
            {
                switch ((ParameterType)dataType)
                {
                    case ParameterType.Bool:
                        // Reads a single bit at the bit address, which is why Bool has a standard
                        // size of 1.
                        return CustomBitConverter.ToBoolean(frame, address);

                    case ParameterType.Byte:
                        // Size -1 reads a full 8-bit value. An explicit Size reads only that many
                        // bits, which lets a Byte occupy part of a byte.
                        return size == -1 ? CustomBitConverter.ToByte(frame, address) : CustomBitConverter.ToByte(frame, address, (short)size);

                    case ParameterType.Uint16:
                        return size == -1 ? CustomBitConverter.ToUInt16(frame, address) : CustomBitConverter.ToUInt16(frame, address, (short)size);

                    case ParameterType.Uint32:
                        return CustomBitConverter.ToUInt32(frame, address);

                    case ParameterType.CommandId:
                        return CustomBitConverter.ToUInt32(frame, address);

                    case ParameterType.StatusCommand:
                        return (CustomTypes.StatusCommand)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.DateTime:
                        // The 32-bit value is converted through CTimeConverter, the reverse of the
                        // DateTime branch in GetFrameFromCommand.
                        return CTimeConverter.ConvertCTime(CustomBitConverter.ToUInt32(frame, address));

                    case ParameterType.Lg3Float:
                        return CustomBitConverter.ToLg3Float(frame, address);

                    case ParameterType.Lg3ExtendedFloat:
                        return CustomBitConverter.ToLg3ExtendedFloat(frame, address);

                    case ParameterType.String:
                        // Strings use the parameter's Size for their length. GetStandardBitSize
                        // has no case for String, so a String without a Size throws there.
                        return CustomBitConverter.ToString(frame, address, (short)size);

                    case ParameterType.Planning:
                        return CustomBitConverter.ToPlanning(frame, address);

                    case ParameterType.UncertaintyMethod:
                        // These values are read as 4-bit fields. They have no standard size, so
                        // the XML must give a Size for the address to advance.
                        return CustomBitConverter.ToByte(frame, address, 4);

                    case ParameterType.CyclePhase:
                        return CustomBitConverter.ToByte(frame, address, 4);

                    case ParameterType.ProductCode:
                        return CustomBitConverter.ToUInt16(frame, address);

                    case ParameterType.Reserved:
                        // Returns a non-null empty array so that reserved fields pass the null
                        // check in SetObjectFromFrame. Their bits are still skipped by Size.
                        return new byte[0];

                    case ParameterType.StringList:
                        // Passes the parameter's Size to StringListConverter as given, which is -1
                        // when the XML does not set one.
                        return StringListConverter.ReadConfiguration(frame, address, size);

                    case ParameterType.ReceiverConfigurationFlags:
                        return (CustomTypes.ReceiverConfigurationFlags)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.ReceiverAlarmFlags:
                        return (CustomTypes.ReceiverAlarmFlags)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.TransmitterMode:
                        return (CustomTypes.TransmitterMode)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.ReceiverMode:
                        return (CustomTypes.ReceiverMode)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.SpontaneousAlarmsFlag:
                        return (CustomTypes.SpontaneousAlarmsFlag)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.Measurement:
                        return CustomBitConverter.ToMeasurement(frame, address);

                    case ParameterType.CertificateProducer:
                        return (CustomTypes.CertificateProducer)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.AddressBookEntryType:
                        return (CustomTypes.AddressBookEntryType)CustomBitConverter.ToByte(frame, address);

                    case ParameterType.LogType:
                        return (CustomTypes.LogType)CustomBitConverter.ToByte(frame, address);

                    // ParameterType values with no read conversion end here, and the null makes
                    // SetObjectFromFrame throw.
                    default:
                        return null;
                }
            }

            // For a non-primitive name, the field layout comes from the XML custom types.
            Parameter[] structure = CommandLoader.GetStructureOfType(type);
            // The instance is created by type name in the namespace of ICustomType. This happens
            // before the structure check, so a matching class is needed even when the decode later
            // returns null.
            object result = ReflexionTools.CreateInstance(typeof(ICustomType).Namespace + "." + type);
            if (structure != null)
            {
                // Fills the new instance starting at the current address. The caller then advances
                // past the whole custom type using its summed size.
                SetObjectFromFrame(frame, result, structure, address);
                return result;
            }

            return null;
        }

        /// <summary>
        /// Shared by all threads. It records type names that failed to parse as ParameterType, so
        /// later lookups skip Enum.Parse and its exception.
        /// </summary>
        private static readonly List<string> UnknownTypes = new List<string>();

        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private static object GetDataType(string type)
        {
            // The initial value only supplies the enum type for Enum.Parse.
            ParameterType dataType = ParameterType.Bool;
            object result = null;
            try
            {
                // Both reading and adding lock the same list, because it is static and frames may
                // be built concurrently.
                lock (UnknownTypes)
                {
                    // Parsing ignores case, so "uint16" and "Uint16" map to the same value. A name
                    // already cached as unknown returns null immediately.
                    if (!UnknownTypes.Contains(type))
                        result = Enum.Parse(dataType.GetType(), type, true);
                }
            }
            catch
            {
                // A failed parse marks the name as a custom type. Caching it means each unknown
                // name throws internally at most once while its first failure is being recorded.
                result = null;
                lock (UnknownTypes)
                {
                    UnknownTypes.Add(type);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the frame.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="frame">The frame.</param>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Parameter  + parameter.Label + of  + data.GetType() +  not found in object</exception>
        private static byte[] GetFrame(object data, Parameter[] parameters, byte[] frame, int address)
        {
            // The encoding counterpart of SetObjectFromFrame. It starts writing at the given
            // address and returns the frame as filled by the converters.
            PropertyInfo[] properties = data.GetType().GetProperties();
            foreach (var parameter in parameters)
            {
                bool found = false;
                for (int i = 0; i < properties.Length && !found; i++)
                {
                    // Label matching ignores case here, the same as when decoding, so a layout
                    // round-trips through both directions.
                    if (parameter.Label.ToUpper() == properties[i].Name.ToUpper())
                    {
                        found = true;
                        object result = properties[i].GetValue(data, null);
                        // The frame is replaced by the converter's return value, so each write
                        // builds on the array produced by the previous one.
                        frame = GetFrameFromCommand(frame, result, parameter.Type, parameter.Size, address);
                        // Uses the same advance rule as decoding: the explicit Size, or the
                        // standard bit size when Size is -1.
                        if (parameter.Size != -1)
                            address += parameter.Size;
                        else
                            address += GetStandardBitSize(parameter.Type);
                    }
                }

                // Unlike decoding, a missing property is an error here, and the message names the
                // label and the object type.
                if (!found)
                    throw new Exception("Parameter " + parameter.Label + " of " + data.GetType() + " not found in object");
            }

            return frame;
        }

        /// <summary>
        /// Method to set th data to the frame.
        /// </summary>
        /// <param name="frame">The frame to be filled.</param>
        /// <param name="data">The data of the command.</param>
        /// <param name="size">The size to use.</param>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        private static byte[] GetFrameFromCommand(byte[] frame, object data, string type, int size, int address)
        {
            // A null result means the type is written as a custom type further down.
            object dataType = GetDataType(type);
            if (dataType != null)
            {
                switch ((ParameterType)dataType)
                {
                    case ParameterType.Byte:
                        // Values are unboxed to the exact declared type, so a property must hold a
                        // byte here. Casting to int selects the SetValue overload that writes only
                        // Size bits.
                        if (size != -1)
                            return CustomBitConverter.SetValue(frame, (int)(byte)data, address, (short)size);
                        else
                            return CustomBitConverter.SetValue(frame, (byte)data, address);

                    case ParameterType.Uint16:
                        if (size != -1)
                            return CustomBitConverter.SetValue(frame, (int)(ushort)data, address, (short)size);
                        else
                            return CustomBitConverter.SetValue(frame, (ushort)data, address);

                    case ParameterType.Uint32:
                        // CommandId is written exactly like Uint32, as 32 bits, and it is read
                        // back the same way.
                        return CustomBitConverter.SetValue(frame, (uint)data, address);

                    case ParameterType.CommandId:
                        return CustomBitConverter.SetValue(frame, (uint)data, address);

                    case ParameterType.StatusCommand:
                        CustomTypes.StatusCommand status = (CustomTypes.StatusCommand)data;
                        return CustomBitConverter.SetValue(frame, (byte)status, address);

                    case ParameterType.DateTime:
                        // The DateTime is converted to the CTime form before writing, which
                        // mirrors the read branch.
                        return CustomBitConverter.SetValue(frame, CTimeConverter.ConvertToCTime((DateTime)data), address);

                    case ParameterType.Lg3Float:
                        return CustomBitConverter.SetValue(frame, (Lg3Float)data, address);

                    case ParameterType.Lg3ExtendedFloat:
                        return CustomBitConverter.SetValue(frame, (Lg3ExtendedFloat)data, address);

                    case ParameterType.Bool:
                        return CustomBitConverter.SetValue(frame, (bool)data, address);

                    case ParameterType.String:
                        return CustomBitConverter.SetValue(frame, (string)data, address, (short)size);

                    case ParameterType.UncertaintyMethod:

                        // The enum is unboxed first, then narrowed to byte and written into 4
                        // bits. The value must fit in 4 bits to survive the round trip.
                        return CustomBitConverter.SetValue(frame, (int)(byte)(CustomTypes.UncertaintyMethod)data, address, 4);

                    case ParameterType.CyclePhase:
                        return CustomBitConverter.SetValue(frame, (int)(byte)(CustomTypes.CyclePhase)data, address, 4);

                    case ParameterType.ProductCode:
                        // The ProductCode enum is converted through int to ushort and written as
                        // 16 bits, matching its standard size.
                        return CustomBitConverter.SetValue(frame, (ushort)(int)(CustomTypes.ProductCode)data, address);

                    case ParameterType.Planning:
                        return CustomBitConverter.SetValue(frame, (int[][])data, address);

                    case ParameterType.StringList:
                        // Unlike the read side, the parameter's Size is not passed on when writing
                        // a string list.
                        return StringListConverter.WriteConfiguration(frame, (List<string>)data, address);

                    case ParameterType.ReceiverConfigurationFlags:
                        return CustomBitConverter.SetValue(frame, (byte)(ReceiverConfigurationFlags)data, address);

                    case ParameterType.ReceiverAlarmFlags:
                        return CustomBitConverter.SetValue(frame, (byte)(ReceiverAlarmFlags)data, address);

                    case ParameterType.ReceiverMode:
                        return CustomBitConverter.SetValue(frame, (byte)(ReceiverMode)data, address);

                    case ParameterType.TransmitterMode:
                        return CustomBitConverter.SetValue(frame, (byte)(TransmitterMode)data, address);

                    case ParameterType.SpontaneousAlarmsFlag:
                        return CustomBitConverter.SetValue(frame, (byte)(SpontaneousAlarmsFlag)data, address);

                    case ParameterType.Measurement:
                        return CustomBitConverter.SetValue(frame, (Measurement)data, address);

                    case ParameterType.CertificateProducer:
                        return CustomBitConverter.SetValue(frame, (byte)(CertificateProducer)data, address);

                    case ParameterType.AddressBookEntryType:
                        return CustomBitConverter.SetValue(frame, (byte)(AddressBookEntryType)data, address);

                    case ParameterType.LogType:
                        return CustomBitConverter.SetValue(frame, (byte)(LogType)data, address);

                    // Types with no write conversion, such as Reserved, leave the frame unchanged.
                    // Their bits keep whatever is already there, which is zero in a newly
                    // allocated frame.
                    default:
                        return frame;
                }
            }

            // A custom type is written by recursing into GetFrame at the current address, with the
            // property value as the source object.
            Parameter[] structure = CommandLoader.GetStructureOfType(type);
            if (structure != null)
            {
                // The caller then advances past the whole structure using its summed bit size.
                return GetFrame(data, structure, frame, address);
            }

            // A type that is neither a ParameterType nor an XML custom type leaves the frame
            // unchanged.
            return frame;
        }

        /// <summary>
        /// Calculates the stardard size of a custom type.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        private static int GetSize(Parameter parameter)
        {
            // -1 is the default Size from Parameter and means "use the type's standard width"; any
            // other value is taken as a bit count.
            if (parameter.Size == -1)
                return GetStandardBitSize(parameter.Type);
            else
                return parameter.Size;
        }

        /// <summary>
        /// Returns the default width in bits for a type. Types without a fixed width, such as
        /// String, StringList, Reserved, UncertaintyMethod and CyclePhase, reach the default branch
        /// and throw.
        /// </summary>
        private static int GetStandardBitSize(string type)
        {
            object dataType = GetDataType(type);
            if (dataType != null)
            {
                switch ((ParameterType)dataType)
                {
                    case ParameterType.Byte:
                        return 8;

                    case ParameterType.Uint16:
                        return 16;

                    case ParameterType.Uint32:
                        return 32;

                    case ParameterType.CommandId:
                        return 32;

                    case ParameterType.StatusCommand:
                        return 8;

                    case ParameterType.DateTime:
                        return 32;

                    case ParameterType.Bool:
                        return 1;

                    case ParameterType.Lg3Float:
                        // The two float formats take 20 and 29 bits, so fields after them usually
                        // start in the middle of a byte.
                        return 20;

                    case ParameterType.Lg3ExtendedFloat:
                        return 29;

                    case ParameterType.Planning:
                        // Planning takes 336 bits, which is 42 bytes.
                        return 168 * 2;

                    case ParameterType.ProductCode:
                        return 16;

                    case ParameterType.ReceiverConfigurationFlags:
                        return 8;

                    case ParameterType.ReceiverAlarmFlags:
                        return 8;

                    case ParameterType.TransmitterMode:
                        return 8;

                    case ParameterType.CertificateProducer:
                        return 8;

                    case ParameterType.AddressBookEntryType:
                        return 8;

                    case ParameterType.ReceiverMode:
                        return 8;

                    case ParameterType.SpontaneousAlarmsFlag:
                        return 8;

                    case ParameterType.Measurement:
                        // A Measurement takes 56 bits, which is 7 bytes.
                        return 7 * 8;

                    case ParameterType.LogType:
                        return 8;

                    // Reached by types that have no standard width, so their parameters must
                    // specify Size.
                    default:
                        throw new Exception("Conversion not defined");
                }
            }

            // A name that is neither a ParameterType nor an XML custom type cannot be sized, and
            // an exception is thrown here.
            Parameter[] structure = CommandLoader.GetStructureOfType(type);
            if (structure == null)
                throw new Exception("Type " + type + " not found in xml");

            // A custom type's width is the sum of its members' widths, and nested custom types
            // recurse. For example, a Byte plus a Bool totals 9 bits.
            return structure.Sum(GetSize);
        }
    }
}
