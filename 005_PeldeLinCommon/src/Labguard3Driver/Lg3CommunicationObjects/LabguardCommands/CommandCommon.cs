/*
 * Provides the shared base for Labguard 3 command objects. It turns a command's input and output
 * into byte frames and back, and into readable text. A command's class name is parsed into
 * Lg3CommandType. That name is the key under which CommandLoader supplies parameter lists and
 * Builder lays out or reads frames. Commands that implement IStructuredCommand get all of this
 * from the base. Any other command must override the sizes and frame methods, because the base
 * versions throw or do nothing for it.
 */
using System;
using Labguard3Driver.Lg3CommunicationObjects.CommandBuilder;
using Labguard3Driver.Lg3CommunicationObjects.CustomTypes;
using Labguard3Driver.Lg3CommunicationObjects.Misc;

namespace Labguard3Driver.Lg3CommunicationObjects.LabguardCommands
{
    public abstract class CommandCommon
    {
        public virtual ushort CountSize { get { return 0; } }
        public virtual ushort ElementSize { get { return 0; } }

        public string InputDataAsString => this.GetInputData();
        /// <summary>
        /// Structured commands take their size from the parameter list loaded for their type name.
        /// Non-structured commands throw here unless they override it, as the fixed-size command
        /// classes do.
        /// </summary>
        public virtual ushort InputSize => this is IStructuredCommand ? (ushort)Builder.GetSize(CommandLoader.GetInputParameters(this.Type.ToString())) : throw new Exception("The method or operation is not implemented.");

        public string OutputDataAsString => this.GetOutputData();
        public virtual ushort OutputSize => this is IStructuredCommand ? (ushort)Builder.GetSize(CommandLoader.GetOutputParameters(this.Type.ToString())) : throw new Exception("The method or operation is not implemented.");
        /// <summary>
        /// Holds ERROR until a response frame or a caller sets another status.
        /// </summary>
        public StatusCommand StatusCommand { get; set; } = StatusCommand.ERROR;

        public uint SerialNumber { get; set; }

        /// <summary>
        /// Enum.Parse throws ArgumentException when a subclass name has no matching Lg3CommandType
        /// member, so every concrete command class must be named exactly after one.
        /// </summary>
        public Lg3CommandType Type { get { return (Lg3CommandType)Enum.Parse(typeof(Lg3CommandType), this.GetType().Name); } }

        public virtual byte[] GetBytesFromInput()
        {
            if (this is IStructuredCommand icommand)
            {
                return Builder.GetInputFrame(icommand, this.Type.ToString());
            }
            throw new Exception("The method or operation is not implemented." + this.Type.ToString());
        }

        public virtual byte[] GetBytesFromOutput()
        {
            if (this is IStructuredCommand icommand)
            {
                // Event commands stamp Date with the current UTC time, round-tripped through
                // CTimeConverter, just before the output frame is built. Any value Date held
                // before is overwritten.
                switch (this.Type)
                {
                    case Lg3CommandType.EventTransmitterConfiguration:
                        ((EventTransmitterConfiguration)icommand).Date = CTimeConverter.ConvertCTime(CTimeConverter.ConvertToCTime(DateTime.UtcNow));
                        break;

                    case Lg3CommandType.EventProbeConfiguration:
                        ((EventProbeConfiguration)icommand).Date = CTimeConverter.ConvertCTime(CTimeConverter.ConvertToCTime(DateTime.UtcNow));
                        break;

                    case Lg3CommandType.EventCertificate:
                        ((EventCertificate)icommand).Date = CTimeConverter.ConvertCTime(CTimeConverter.ConvertToCTime(DateTime.UtcNow));
                        break;

                    case Lg3CommandType.EventCertificate2:
                        ((EventCertificate2)icommand).Date = CTimeConverter.ConvertCTime(CTimeConverter.ConvertToCTime(DateTime.UtcNow));
                        break;

                    case Lg3CommandType.EventAddressBook:
                        ((EventAddressBook)icommand).Date = CTimeConverter.ConvertCTime(CTimeConverter.ConvertToCTime(DateTime.UtcNow));
                        break;
                }
                return Builder.GetOutputFrame(icommand, this.Type.ToString());
            }
            throw new Exception("The method or operation is not implemented. " + this.Type.ToString());
        }

        public virtual string GetInputData()
        {
            if (this is IStructuredCommand icommand)
            {
                return Builder.GetString(icommand, CommandLoader.GetInputParameters(this.Type.ToString()));
            }

            // Non-structured commands fall back to ToString, which in this base returns an empty
            // string unless overridden.
            return ToString();
        }

        public virtual void GetInputFromBytes(byte[] frame)
        {
            if (this is IStructuredCommand icommand)
            {
                // Any exception from Builder is written to the console and swallowed. A malformed
                // frame therefore leaves the command partly or wholly unfilled, with no error for
                // the caller. The output parser below lets exceptions through instead.
                try
                {
                    Builder.SetInputOfCommandFromFrame(frame, this.Type.ToString(), icommand);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }
        }

        public virtual string GetOutputData()
        {
            if (this is IStructuredCommand icommand)
            {
                return Builder.GetString(icommand, CommandLoader.GetOutputParameters(this.Type.ToString()));
            }

            return string.Empty;
        }

        public virtual void GetOutputFromBytes(byte[] frame)
        {
            if (this is IStructuredCommand icommand)
            {
                Builder.SetOutputOfCommandFromFrame(frame, this.Type.ToString(), icommand);
            }
        }

        public override string ToString()
        {
            // Stays empty for non-structured commands; structured ones get a header with the
            // runtime type, then the input and output parameters rendered by Builder.
            string output = string.Empty;

            if (this is IStructuredCommand icommand)
            {
                output = "*** " + (icommand.GetType())?.ToString() + Environment.NewLine;
                output += "** Input: " + Environment.NewLine;
                output += Builder.GetString(icommand, CommandLoader.GetInputParameters(this.Type.ToString()));
                output += "** Output: " + Environment.NewLine;
                output += Builder.GetString(icommand, CommandLoader.GetOutputParameters(this.Type.ToString()));
            }
            return output;
        }
    }
}
