/*
 * Maps public.transmitters: a transmitter with an optional acquisition period, up to three
 * optional repeater ids, and the devices that reference it.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.transmitters")]
    public partial class transmitters
    {
        public transmitters()
        {
            this.devices = new HashSet<devices>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_transmitter { get; set; }

        /// <summary>
        /// id_repeater1 to id_repeater3 are each nullable, with three repeaters navigations
        /// (repeaters, repeaters1, repeaters2) alongside. A transmitter can therefore refer to
        /// anywhere from zero to three repeaters.
        /// </summary>
        public Nullable<int> id_repeater1 { get; set; }

        public Nullable<int> id_repeater2 { get; set; }

        public Nullable<int> id_repeater3 { get; set; }

        public Nullable<System.TimeSpan> acq_period { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<devices> devices { get; set; }

        public virtual repeaters repeaters { get; set; }

        public virtual repeaters repeaters1 { get; set; }

        public virtual repeaters repeaters2 { get; set; }
    }
}
