/*
 * Maps public.units: a unit with a symbol, description, formula and inverted formula, decimal
 * places, and min_value and max_value, referenced by acq_chains and users.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.units")]
    public partial class units
    {
        /// <summary>
        /// units1 is initialised with the other sets, so the self-referencing collection is never
        /// null on a new unit.
        /// </summary>
        public units()
        {
            this.acq_chains = new HashSet<acq_chains>();
            units1 = new HashSet<units>();
            this.users = new HashSet<users>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_unit { get; set; }

        /// <summary>
        /// This nullable reference points to another row of this same table, alongside the units1
        /// collection and the units2 reference. Null means the row has no source unit.
        /// </summary>
        public Nullable<short> id_source_unit { get; set; }

        [StringLength(8)]
        public string symbol { get; set; }

        [StringLength(32)]
        public string description { get; set; }

        [StringLength(32)]
        public string formula { get; set; }

        [StringLength(32)]
        public string inverted_formula { get; set; }

        public Nullable<short> decimal_places { get; set; }

        public Nullable<float> min_value { get; set; }

        public Nullable<float> max_value { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<acq_chains> acq_chains { get; set; }

        public virtual ICollection<units> units1 { get; set; }

        public virtual units units2 { get; set; }

        public virtual ICollection<users> users { get; set; }
    }
}
