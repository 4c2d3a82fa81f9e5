/*
 * Maps public.plannings: a named planning for an optional year, whose periods are kept as one
 * string of up to 8000 characters and which links to many channels and many duties.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.plannings")]
    public partial class plannings
    {
        /// <summary>
        /// Both collections start empty, so a new planning never exposes null navigation sets.
        /// </summary>
        public plannings()
        {
            this.channels = new HashSet<channels>();
            this.duties = new HashSet<duties>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_planning { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        public Nullable<short> year { get; set; }

        [StringLength(8000)]
        public string periods { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<channels> channels { get; set; }

        public virtual ICollection<duties> duties { get; set; }
    }
}
