using PeldeLin.Common.Interfaces;

namespace PeldeLin.Binary
{
    /// <summary>
    /// The wire order is Start, End, Program, and FromBin and ToBin must follow the same order.
    /// </summary>
    public class BinPlanningTimeSlot : IBinReadableWritable, ITimeSlot
    {
        #region Properties

        /// <summary>
        /// Heure de début dans la journée. La valeur 0xFFFF correspond à aucun slot
        /// </summary>
        public BinInt16 Start { get; set; }

        /// <summary>
        /// Heure de fin dans la journée
        /// </summary>
        public BinInt16 End { get; set; }

        /// <summary>
        /// Programme sur 1 octet : Bit 0 pour le programme 1, bit 1 pour le programme 2, ...
        /// </summary>
        public BinByte Program { get; set; }

        /// <summary>
        /// The explicit ITimeSlot members expose raw values, while the public properties keep the
        /// Bin wrappers used for serialization.
        /// </summary>
        short ITimeSlot.Start
        {
            get
            {
                return Start.Value;
            }
        }
        short ITimeSlot.End
        {
            get
            {
                return End.Value;
            }
        }
        /// <summary>
        /// Every slot of this type reports itself active. No bit in the binary form carries this
        /// state.
        /// </summary>
        public bool Active
        {
            get
            {
                return true;
            }
        }

        byte ITimeSlot.Program
        {
            get
            {
                return Program.Value;
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Contructeur de base initialisé les valeurs à leur valeur minimal pour chaque property
        /// </summary>
        public BinPlanningTimeSlot()
        {
            // The wrappers are created here so that GetSize and ToBin work before any FromBin.
            this.Start = new BinInt16();
            this.End = new BinInt16();
            this.Program = new BinByte();
        }

        /// <summary>
        /// Initialise les infos en lui passant les param. start = le début du programme, end = la fin du programme
        /// Et program = bit 1 programme 1, bit 2 programme 2 = programme = 10 = donc c'est le programme 2
        /// </summary>
        public BinPlanningTimeSlot(short start, short end, byte program)
        {
            this.Start = new BinInt16(start);
            this.End = new BinInt16(end);
            // Program is a bit mask. For example, 2 (binary 10) selects program 2, and several
            // bits may be set at once.
            this.Program = new BinByte(program);
        }

        public BinPlanningTimeSlot(ITimeSlot slot)
        {
            // Copies the values out of any ITimeSlot so that a slot of another type can be written
            // in this format. Active is not carried over.
            this.Start = new BinInt16(slot.Start);
            this.End = new BinInt16(slot.End);
            this.Program = new BinByte(slot.Program);
        }

        #endregion

        #region IBinReadableWritable Members

        public void FromBin(byte[] data, ref int offset)
        {
            // Each field gets a new wrapper before reading, in the same order ToBin writes them.
            this.Start = new BinInt16();
            Start.FromBin(data, ref offset);

            this.End = new BinInt16();
            End.FromBin(data, ref offset);

            this.Program = new BinByte();
            Program.FromBin(data, ref offset);
        }

        public void ToBin(byte[] data, ref int offset)
        {
            this.Start.ToBin(data, ref offset);
            this.End.ToBin(data, ref offset);
            this.Program.ToBin(data, ref offset);
        }

        public int GetSize()
        {
            return Start.GetSize() + End.GetSize() + Program.GetSize();
        }

        #endregion
    }

}
