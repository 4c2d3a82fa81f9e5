/*
 * Command creating a scheduled task: a 16-bit task id, a task type, a frequency type and value,
 * then the first run time as separate second, minute, hour, day, month and year bytes. Both
 * constructors register the same fields in the same order, so the parsed layout and the sent
 * layout match.
 */
using PeldeLin.Binary;

namespace PeldeLin.Common.Protocol.SW2P.Payloads.Commands.AccessPoint
{
    public class NewScheduledTask : AbstractCommand
    {
        public BinInt16 IdScheduledTask { get; set; }
        public BinByte TypeScheduledTask { get; set; }
        public BinByte FrequencyType { get; set; }
        public BinByte Frequency { get; set; }
        /// <summary>
        /// The first-run time is split into single bytes, seconds first; each part, including the
        /// year, fits in 0 to 255.
        /// </summary>
        public BinByte SecondFirstExecution { get; set; }
        public BinByte MinFirstExecution { get; set; }
        public BinByte HourFirstExecution { get; set; }
        public BinByte DayFirstExecution { get; set; }
        public BinByte MonthFirstExecution { get; set; }
        public BinByte YearFirstExecution { get; set; }

        /// <summary>
        /// Fields start empty and are filled by Read in the order they are registered below.
        /// </summary>
        public NewScheduledTask(byte[] payload)
        {
            IdScheduledTask = new BinInt16();
            TypeScheduledTask = new BinByte();
            FrequencyType = new BinByte();
            Frequency = new BinByte();
            SecondFirstExecution = new BinByte();
            MinFirstExecution = new BinByte();
            HourFirstExecution = new BinByte();
            DayFirstExecution = new BinByte();
            MonthFirstExecution = new BinByte();
            YearFirstExecution = new BinByte();

            // This sequence is the byte order of the payload; changing it here without the
            // building constructor below would make parsing and sending disagree.
            Register(IdScheduledTask);
            Register(TypeScheduledTask);
            Register(FrequencyType);
            Register(Frequency);
            Register(SecondFirstExecution);
            Register(MinFirstExecution);
            Register(HourFirstExecution);
            Register(DayFirstExecution);
            Register(YearFirstExecution);

            Read(payload);
        }
        /// <summary>
        /// cmdId goes to the base; the remaining arguments map one-to-one onto the fields declared
        /// above, for example typeFrequency into FrequencyType and frequency into Frequency.
        /// </summary>
        public NewScheduledTask(short cmdId, short id, byte type, byte typeFrequency, byte frequency, byte second, byte min, byte hour, byte day, byte month, byte year) : base(cmdId)
        {
            IdScheduledTask = new BinInt16(id);
            TypeScheduledTask = new BinByte(type);
            FrequencyType = new BinByte(typeFrequency);
            Frequency = new BinByte(frequency);
            SecondFirstExecution = new BinByte(second);
            MinFirstExecution = new BinByte(min);
            HourFirstExecution = new BinByte(hour);
            DayFirstExecution = new BinByte(day);
            MonthFirstExecution = new BinByte(month);
            YearFirstExecution = new BinByte(year);

            // Same registration sequence as the parsing constructor, so a built command reads back
            // field for field.
            Register(IdScheduledTask);
            Register(TypeScheduledTask);
            Register(FrequencyType);
            Register(Frequency);
            Register(SecondFirstExecution);
            Register(MinFirstExecution);
            Register(HourFirstExecution);
            Register(DayFirstExecution);
            Register(YearFirstExecution);
        }
    }
}
